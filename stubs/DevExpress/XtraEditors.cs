// Stand-in for the DevExpress WinForms library (no registry serves it): the editors that MainWnd
// uses, built on the System.Windows.Forms controls. Only the members that the client calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    /// <summary>Kept in the editor's Buttons; NumericUpDown draws its own spin buttons.</summary>
    public class EditorButton
    {
        /// <summary>
        /// The kind is ignored in this stub, unlike DevExpress, which sets the button's Kind from
        /// it.
        /// </summary>
        public EditorButton(ButtonPredefines kind)
        {
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public virtual void BeginInit() { }

        public virtual void EndInit() { }
    }

    /// <summary>The on/off switch editor of a grid column.</summary>
    public class RepositoryItemToggleSwitch : RepositoryItem
    {
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit owner;

        internal RepositoryItemCheckEdit(CheckEdit owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }

    public class MaskProperties
    {
        /// <summary>
        /// EditMask is only stored here; DevExpress applies the mask to what the user types.
        /// </summary>
        public string EditMask { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        private readonly SpinEdit owner;

        internal RepositoryItemSpinEdit(SpinEdit owner)
        {
            this.owner = owner;
        }

        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public MaskProperties Mask { get; } = new MaskProperties();

        public decimal Increment
        {
            get { return owner.Increment; }
            set { owner.Increment = value; }
        }

        public bool IsFloatValue
        {
            get { return owner.DecimalPlaces > 0; }
            // True gives a fixed two decimal places here, while DevExpress just lets the value be
            // fractional.
            set { owner.DecimalPlaces = value ? 2 : 0; }
        }

        public decimal MaxValue
        {
            get { return owner.Maximum; }
            set { owner.Maximum = value; }
        }

        public decimal MinValue
        {
            get { return owner.Minimum; }
            set { owner.Minimum = value; }
        }

        public override void BeginInit()
        {
            ((ISupportInitialize)owner).BeginInit();
        }

        public override void EndInit()
        {
            ((ISupportInitialize)owner).EndInit();
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override void OnHandleCreated(EventArgs e)
        {
            // Appearance.ForeColor is copied only once, when the handle is made, so later changes
            // show here only in DevExpress.
            if (Appearance.Options.UseForeColor)
                ForeColor = Appearance.ForeColor;
            base.OnHandleCreated(e);
        }
    }

    public class SimpleButton : Button
    {
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }
    }

    /// <summary>A number box whose EditValueChanged follows every change of Value.</summary>
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Properties = new RepositoryItemSpinEdit(this);
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemSpinEdit Properties { get; }

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value); }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }
}
