// Stand-in for the DevExpress WinForms library (no registry serves it): the DevExpress.Utils types
// that MainWnd uses, built on System.Windows.Forms. Only the members that the client calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum HorzAlignment { Default, Near, Center, Far }

    public class TextOptions
    {
        private readonly Action<DataGridViewContentAlignment> apply;
        private HorzAlignment hAlignment;

        internal TextOptions(Action<DataGridViewContentAlignment> apply)
        {
            this.apply = apply;
        }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set
            {
                hAlignment = value;
                // Applied at once here, whereas DevExpress uses TextOptions only when
                // Options.UseTextOptions is true, an option this stub lacks.
                apply?.Invoke(value == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                    : value == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft);
            }
        }
    }

    public class AppearanceOptions
    {
        public bool UseForeColor { get; set; }
    }

    public class AppearanceObject
    {
        internal AppearanceObject(Action<DataGridViewContentAlignment> apply = null)
        {
            TextOptions = new TextOptions(apply);
        }

        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; }
    }

    /// <summary>The image that a form's resources hold for an ImageCollection.</summary>
    public class ImageCollectionStreamer
    {
        internal readonly Image Image;

        public ImageCollectionStreamer(Stream stream)
        {
            Image = Image.FromStream(stream);
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageList imageList = new ImageList();

        public ImageCollection(IContainer container)
        {
            container.Add(this);
            imageList.ColorDepth = ColorDepth.Depth32Bit;
        }

        public Size ImageSize
        {
            get { return imageList.ImageSize; }
            set { imageList.ImageSize = value; }
        }

        public ImageCollectionStreamer ImageStream
        {
            // The stream is loaded as one image and added here, while a DevExpress ImageStream
            // restores the collection's whole image list.
            set { imageList.Images.Add(value.Image); }
        }

        public ImageList.ImageCollection Images => imageList.Images;

        public void BeginInit() { }

        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                imageList.Dispose();
            base.Dispose(disposing);
        }
    }
}
