/*
 * Design-time type editor that edits a property value in a modal ObjectEditor dialog shown through
 * IWindowsFormsEditorService and returns the edited value when the dialog ends with OK.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

namespace DevExpress.Utils.Editors {	
	public class UIObjectEditor : UITypeEditor {
		private IWindowsFormsEditorService edSvc = null;

		public UIObjectEditor() {}
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object objValue) {
			// Without a context, an instance or a provider, the value comes back unchanged.
			if(context == null || context.Instance == null || provider == null) return objValue;
			edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			if(edSvc != null) {
				// Any exception from creating or showing the dialog is swallowed, which leaves the
				// original value.
				try {
					ObjectEditor ed = new ObjectEditor(objValue);
					if(edSvc.ShowDialog(ed) == DialogResult.OK) {
						objValue = ed.EditValue;
					}
				}
				catch {}
			}
			return objValue;
		}
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)	{
			 if(context != null && context.Instance != null) {
				return UITypeEditorEditStyle.Modal;				
			}
			return base.GetEditStyle(context);
		}
	}
}
