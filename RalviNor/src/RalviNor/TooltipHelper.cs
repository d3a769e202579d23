/*
 * Builds Syncfusion tooltip content for SfButton controls and attaches it to an SfToolTip. All
 * tooltip items built here share one lazily created visual style. GetToolInfo assembles a
 * single-item ToolTipInfo, and the SetTooltipInfo extensions build it, register it for the button
 * and return it so callers can adjust it further.
 */
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.WinForms.Controls;
using Syncfusion.WinForms.Controls.Styles;
using Syncfusion.WinForms.Controls.Enums;
using Syncfusion.Windows.Forms;
using SDTranslation.Images;

namespace RalviNor
{
    public static class TooltipHelper
    {
        private static readonly object _styleLock = new object();
        private static ToolTipVisualStyle? _defaultStyle;

        private static ToolTipVisualStyle GetDefaultStyle()
        {
            // Double-checked creation: the outer test skips the lock once the style exists, and
            // the ??= inside the lock stops a thread that waited from replacing a style another
            // thread just created.
            if (_defaultStyle == null)
            {
                lock (_styleLock)
                {
                    _defaultStyle ??= new ToolTipVisualStyle
                    {
                        ImageSize = new Size(40, 40),
                        TextAlignment = ContentAlignment.MiddleLeft,
                        Font = new System.Drawing.Font("Segoe UI", 9, FontStyle.Regular)

                    };
                }
            }
            // Every caller receives the same instance, so editing it changes every tooltip built
            // here.
            return _defaultStyle;
        }

        public static ToolTipInfo GetToolInfo(SfButton button, string text)
        {
            return GetToolInfo(button, text, null);
        }

        public static ToolTipInfo GetToolInfo(SfButton button, string text, Bitmap? image)
        {
            ToolTipInfo toolTipInfo = new ToolTipInfo();

            // Create tooltip item
            ToolTipItem toolTipItem = new ToolTipItem
            {
                Text = text,
                Padding = new Padding(2),
                Style = GetDefaultStyle()
            };

            // Set image if available
            if (button.Image != null)
            {
                // The button's own image wins over the image argument; with neither, the item has
                // no image.
                toolTipItem.Image = button.Image;
            }
            else if (image != null)
            {
                toolTipItem.Image = image;
            }

            // Configure tooltip info
            toolTipInfo.ToolTipStyle = default(ToolTipStyle);
            toolTipInfo.ToolTipLocation = ToolTipLocation.Default;
            toolTipInfo.Items.Add(toolTipItem);
            toolTipInfo.MaxWidth = 400;
            return toolTipInfo;
        }

        public static ToolTipInfo SetTooltipInfo(this SfToolTip toolTipControler, SfButton button, string text)
        {
            // This overload passes AppImages.Info, which shows only when the button has no image
            // of its own.
            var toolTipInfo = GetToolInfo(button, text, AppImages.Info);
            toolTipControler.SetToolTipInfo(button, toolTipInfo);
            return toolTipInfo;
        }

        public static ToolTipInfo SetTooltipInfo(this SfToolTip toolTipControler, SfButton button, string text, Bitmap image)
        {
            var toolTipInfo = GetToolInfo(button, text, image);
            toolTipControler.SetToolTipInfo(button, toolTipInfo);
            return toolTipInfo;
        }
    }
}
