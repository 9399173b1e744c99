using System;
using System.Windows.Forms;

namespace FZ_CustomControl
{
	/// <summary>
	/// A user control that runs ParentForm_Load on the Load of its FZ_FormBase ancestor.
	/// </summary>
	public class ControlBase : UserControl
	{
		private FZ_FormBase.FZ_FormBase parentForm;

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			GetParentForm();
		}

		/// <summary>
		/// Runs on the Load of the parent form.
		/// </summary>
		protected virtual void ParentForm_Load(object sender, EventArgs e)
		{
		}

		private void GetParentForm(object sender, EventArgs e)
		{
			GetParentForm();
		}

		/// <summary>
		/// Hooks the Load of the nearest FZ_FormBase ancestor. While there is none, every ancestor's
		/// ParentChanged searches again, as CheckBoxEx does.
		/// </summary>
		private void GetParentForm()
		{
			for (Control ctrlSearch = this.Parent; this.parentForm == null && ctrlSearch != null; ctrlSearch = ctrlSearch.Parent)
			{
				this.parentForm = ctrlSearch as FZ_FormBase.FZ_FormBase;
				if (this.parentForm != null)
				{
					this.parentForm.Load += new EventHandler(ParentForm_Load);
				}
			}
			for (Control ctrlSearch = this.Parent; this.parentForm == null && ctrlSearch != null; ctrlSearch = ctrlSearch.Parent)
			{
				ctrlSearch.ParentChanged -= new EventHandler(this.GetParentForm);
				ctrlSearch.ParentChanged += new EventHandler(this.GetParentForm);
			}
		}
	}
}
