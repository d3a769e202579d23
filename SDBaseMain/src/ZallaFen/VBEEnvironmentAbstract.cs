/*
 * Describes one environment: the application object and Guid fixed at construction, a name and a
 * file name, loaded and stop flags, and a name-keyed map of module objects. Apart from the two
 * constructor values, every member is a plain read-write property with no validation or side
 * effects.
 */
using System;
using System.Collections.Generic;

namespace ZallaFen
{
    public class VBEEnvironmentAbstract
    {
        /// <summary>
        /// Keys use the default case-sensitive string comparer, so module names that differ only in
        /// case are separate entries.
        /// </summary>
        private Dictionary<string, object> _VBEModules = new Dictionary<string, object>();

        // true = stop, false = continue
        private bool _stopVBEService;

        // backing field
        private string _VBEEnvironmentFileName = "";

        // backing field
        private string _VBEEnvironmentName = "";

        private bool _isVBEEnvironmentLoaded;

        // exposed read-only
        private object _application;

        // exposed read-only
        private Guid _VBEEnvironmentGuid = Guid.Empty;
        
        /// <summary>
        /// Neither argument is checked, so a null application or Guid.Empty is stored as given.
        /// </summary>
        public VBEEnvironmentAbstract(object application, Guid guid)
        {
            _application = application;
            _VBEEnvironmentGuid = guid;
        }

        public Dictionary<string, object> LoadedVBEModules
        {
            get => _VBEModules;
            set => _VBEModules = value;
        }

        public object Application { get => _application; }

        public Guid VBEEnvironmentGuid { get => _VBEEnvironmentGuid; }

        public string VBEEnvironmentFileName
        {
            get => _VBEEnvironmentFileName;
            set => _VBEEnvironmentFileName = value;
        }

        public string VBEEnvironmentName
        {
            get => _VBEEnvironmentName;
            set => _VBEEnvironmentName = value;
        }

        public bool StopVBEService
        {
            get => _stopVBEService;
            set => _stopVBEService = value;
        }

        public bool IsVBEEnvironmentLoaded
        {
            get => _isVBEEnvironmentLoaded;
            set => _isVBEEnvironmentLoaded = value;
        }
    }
}
