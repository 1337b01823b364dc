// Stand-in for DevExpress.Utils.ImageCollection, its Images list and ImageCollectionStreamer (not the maker's
// code; written from the project's callers): a component holding numbered, named images. A name set for an index
// that holds no image yet gets a blank placeholder image, so designer code that names images works without them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    [Serializable]
    public class ImageCollectionStreamer
    {
        public List<Image> Images { get; } = new List<Image>();
    }

    public class ImageCollectionImages
    {
        private readonly ImageCollection owner;
        private readonly List<Image> images = new List<Image>();
        private readonly List<string> keys = new List<string>();

        internal ImageCollectionImages(ImageCollection owner)
        {
            this.owner = owner;
        }

        public int Count { get { return images.Count; } }

        public Image this[int index]
        {
            get { return index >= 0 && index < images.Count ? images[index] : null; }
        }

        public Image this[string key]
        {
            get { int i = keys.IndexOf(key); return i >= 0 ? images[i] : null; }
        }

        public int Add(Image image)
        {
            return Add(image, "");
        }

        public int Add(Image image, string key)
        {
            images.Add(image);
            keys.Add(key ?? "");
            return images.Count - 1;
        }

        public void SetKeyName(int index, string name)
        {
            while (images.Count <= index)
                Add(new Bitmap(owner.ImageSize.Width, owner.ImageSize.Height));
            keys[index] = name;
        }

        public void Clear()
        {
            images.Clear();
            keys.Clear();
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection()
        {
            Images = new ImageCollectionImages(this);
        }

        public ImageCollection(IContainer container) : this()
        {
            container?.Add(this);
        }

        public ImageCollectionImages Images { get; }

        public Size ImageSize { get; set; } = new Size(16, 16);

        public ImageCollectionStreamer ImageStream
        {
            get
            {
                // Gives back the same Image objects in a list, where the DevExpress streamer holds
                // the images as serialized data.
                var streamer = new ImageCollectionStreamer();
                for (int i = 0; i < Images.Count; i++) streamer.Images.Add(Images[i]);
                return streamer;
            }
            set
            {
                Images.Clear();
                if (value != null)
                    foreach (var image in value.Images) Images.Add(image);
            }
        }

        public void AddImage(Image image)
        {
            Images.Add(image);
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>The index'th image of an ImageCollection or a System.Windows.Forms.ImageList, or null.</summary>
        public static Image GetImageListImage(object imageList, int index)
        {
            if (index < 0) return null;
            var collection = imageList as ImageCollection;
            if (collection != null) return collection.Images[index];
            var list = imageList as System.Windows.Forms.ImageList;
            if (list != null && index < list.Images.Count) return list.Images[index];
            return null;
        }
    }
}
