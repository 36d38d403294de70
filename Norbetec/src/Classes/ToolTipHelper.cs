/*
 * Attaches single-item rich tooltips to image boxes. All of them share one static controller, so
 * the settings Initialize applies reach every control passed to SetControlToolTip.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Norbetec.Classes
{
    public static class ToolTipHelper
    {
        private static readonly ToolTipController toolTipController = new ToolTipController();

        public static void Initialize()
        {
            toolTipController.KeepWhileHovered = true;
            toolTipController.AutoPopDelay = 99999;
        }

        public static void SetControlToolTip(SvgImageBox ctrl, string toolTipText)
        {
            SuperToolTip superToolTip = new SuperToolTip();
            ToolTipItem toolTipItem = new ToolTipItem();
            toolTipItem.Text = toolTipText;
            superToolTip.Items.Add(toolTipItem);
            ctrl.SuperTip = superToolTip;
            // Assigning the shared controller is what lets the KeepWhileHovered and AutoPopDelay
            // settings apply to this tip.
            ctrl.ToolTipController = toolTipController;
        }
    }
}
