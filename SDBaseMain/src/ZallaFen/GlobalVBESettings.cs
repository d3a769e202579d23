/*
 * Provides one process-wide instance that keeps a registry of environment objects keyed by Guid.
 * The instance is created lazily on the first read of Instance.
 */
using System;
using System.Collections.Generic;

namespace ZallaFen
{
    public class GlobalVBESettings
    {
        // Singleton instance
        private static GlobalVBESettings? _instance;
        private static readonly object _lock = new object();

        /// <summary>
        /// Starts empty; any caller holding Instance can add, remove or replace entries, and the
        /// property setter can swap in a whole new dictionary. The lock below covers only creation
        /// of the instance, not reads or writes of this dictionary.
        /// </summary>
        private Dictionary<Guid, VBEEnvironmentAbstract> _currentVBEEnvironments = new Dictionary<Guid, VBEEnvironmentAbstract>();

        // Private constructor to prevent instantiation from outside
        private GlobalVBESettings()
        { }

        // Singleton instance property
        public static GlobalVBESettings Instance
        {
            get
            {
                // The outer null check skips the lock once the instance exists, and the second
                // check inside the lock stops two threads that both saw null from each creating an
                // instance.
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new GlobalVBESettings();
                        }
                    }
                }
                return _instance;
            }
        }

        // Public properties with explicit backing fields
        public Dictionary<Guid, VBEEnvironmentAbstract> CurrentVBEEnvironments
        {
            get => _currentVBEEnvironments;
            set => _currentVBEEnvironments = value;
        }
    }
}
