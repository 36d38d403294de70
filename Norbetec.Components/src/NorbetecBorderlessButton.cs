/*
 * A user control that pairs a 16x16 zoomed SVG image with a bold label, all showing a hand cursor.
 * SvgImage and Text pass straight through to those two children. Clicks on the image, the label or
 * the control's own surface all route to the single HandleClick method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;

namespace Norbetec.Components
{
  public class NorbetecBorderlessButton : XtraUserControl
  {
    private LabelControl labelControl;
    private SvgImageBox svgImageBox;

    public SvgImage SvgImage
    {
        get => svgImageBox.SvgImage;
        set => svgImageBox.SvgImage = value;
    }

    /// <summary>
    /// Browsable exposes the forwarded Text in the property grid. The value lives in the label, not
    /// in the control's base Text.
    /// </summary>
    [Browsable(true)]
    public override string Text
    {
        get => labelControl.Text;
        set => labelControl.Text = value;
    }

    public NorbetecBorderlessButton()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        svgImageBox = new SvgImageBox();
        labelControl = new LabelControl();
        ((ISupportInitialize) svgImageBox).BeginInit();
        SuspendLayout();
        svgImageBox.Cursor = Cursors.Hand;
        svgImageBox.Location = new Point(3, 5);
        svgImageBox.Name = LoadResource(0);
        svgImageBox.Size = new Size(16, 16);
        svgImageBox.SizeMode = SvgImageSizeMode.Zoom;
        svgImageBox.TabIndex = 14;
        svgImageBox.Text = LoadResource(0);
        svgImageBox.Click += new EventHandler(svgImageBox_Click);
        labelControl.Appearance.Font = new Font(LoadResource(28), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        labelControl.Appearance.Options.UseFont = true;
        labelControl.Cursor = Cursors.Hand;
        labelControl.Location = new Point(35, 5);
        labelControl.Name = LoadResource(60);
        labelControl.Size = new Size(85, 19);
        labelControl.TabIndex = 15;
        labelControl.Text = LoadResource(60);
        labelControl.Click += new EventHandler(labelControl_Click);
        Controls.Add(labelControl);
        Controls.Add(svgImageBox);
        Cursor = Cursors.Hand;
        Name = LoadResource(90);
        Size = new Size(129, 31);
        Click += new EventHandler(NorbetecBorderlessButton_Click);
        ((ISupportInitialize) svgImageBox).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Control names, the label text and the font family are looked up by integer id in the shared
    /// string table. The cast assumes each id holds a string.
    /// </summary>
    private static string LoadResource(int id)
    {
        return (string) StringResources.StringTable.Get(id);
    }

    private void NorbetecBorderlessButton_Click(object sender, EventArgs e)
    {
        HandleClick(sender, e);
    }

    private void HandleClick(object sender, EventArgs e)
    {
    }

    private void labelControl_Click(object sender, EventArgs e)
    {
        HandleClick(sender, e);
    }

    private void svgImageBox_Click(object sender, EventArgs e)
    {
        HandleClick(sender, e);
    }
  }
}
