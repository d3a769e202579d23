/*
 * Lets a property grid edit a string property as a folder path. Because the editor is modal, the
 * grid shows a button that opens a folder browser.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ZallaFen
{
    public class FolderBrowserUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Starts the browser at the current value. OK returns the chosen path, and Cancel returns
        /// the old value unchanged.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (FolderBrowserDialog browser = new FolderBrowserDialog())
            {
                if (value != null)
                {
                    browser.SelectedPath = value.ToString();
                }
                if (browser.ShowDialog() == DialogResult.OK)
                {
                    return browser.SelectedPath;
                }
            }
            return value;
        }
    }
}
