// Stand-in for the vendor control library's image helper: an image list cut from a bitmap strip
// stored as a manifest resource.
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.Utils.Controls {
	public class ImageHelper {
		public static ImageList CreateImageListFromResources(string resourceName, Assembly assembly, Size imageSize, Color transparentColor, ColorDepth colorDepth) {
			ImageList list = new ImageList();
			list.ImageSize = imageSize;
			list.ColorDepth = colorDepth;
			list.TransparentColor = transparentColor;
			using(System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
				if(stream != null) list.Images.AddStrip(new Bitmap(stream));
			return list;
		}
	}
}
