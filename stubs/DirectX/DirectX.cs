// Stand-in for Managed DirectX (Microsoft.DirectX, Microsoft.DirectX.Direct3D), which does not
// exist on this machine. Only the members that frmModLauncher and frmCreateGamePictures call.
// Device draws nothing; TextureLoader really decodes the file (DDS through Pfim, told apart by its
// "DDS " magic since the games' menuMap textures are DDS data named *.png; anything else through
// System.Drawing) and SaveToStream really encodes JPEG.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.DirectX
{
	public class GraphicsStream : MemoryStream
	{
	}
}

namespace Microsoft.DirectX.Direct3D
{
	public enum SwapEffect { Discard }
	public enum DepthFormat { D16 }
	public enum DeviceType { Hardware }
	public enum CreateFlags { SoftwareVertexProcessing }
	public enum Cull { None }
	public enum ImageFileFormat { Jpg }

	public class PresentParameters
	{
		public bool Windowed;
		public SwapEffect SwapEffect;
		public bool EnableAutoDepthStencil;
		public DepthFormat AutoDepthStencilFormat;
	}

	public class RenderStates
	{
		public bool ZBufferEnable;
		public Cull CullMode;
		public bool Lighting;
	}

	public class Device : IDisposable
	{
		public RenderStates RenderState = new RenderStates();

		public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, PresentParameters presentationParameters)
		{
		}

		public void Dispose()
		{
		}
	}

	/// <summary>The decoded picture.</summary>
	public class Texture : IDisposable
	{
		internal Bitmap Bitmap;

		public void Dispose()
		{
			Bitmap.Dispose();
		}
	}

	public static class TextureLoader
	{
		public static Texture FromFile(Device device, string srcFile)
		{
			Texture texture = new Texture();
			using (FileStream file = File.OpenRead(srcFile))
			{
				byte[] magic = new byte[4];
				file.Read(magic, 0, 4);
				file.Position = 0;
				if (magic[0] == 'D' && magic[1] == 'D' && magic[2] == 'S' && magic[3] == ' ')
				{
					texture.Bitmap = FromDds(Pfim.Pfim.FromStream(file));
				}
				else
				{
					using (Image image = Image.FromStream(file))
					{
						texture.Bitmap = new Bitmap(image);
					}
				}
			}
			return texture;
		}

		private static Bitmap FromDds(Pfim.IImage dds)
		{
			PixelFormat format;
			switch (dds.Format)
			{
				case Pfim.ImageFormat.Rgb24: format = PixelFormat.Format24bppRgb; break;
				case Pfim.ImageFormat.Rgba32: format = PixelFormat.Format32bppArgb; break;
				default: throw new NotSupportedException("DDS format " + dds.Format);
			}
			Bitmap bitmap = new Bitmap(dds.Width, dds.Height, format);
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, dds.Width, dds.Height), ImageLockMode.WriteOnly, format);
			int rowBytes = dds.Width * dds.BitsPerPixel / 8;
			for (int y = 0; y < dds.Height; y++)
			{
				Marshal.Copy(dds.Data, y * dds.Stride, data.Scan0 + y * data.Stride, rowBytes);
			}
			bitmap.UnlockBits(data);
			return bitmap;
		}

		public static Microsoft.DirectX.GraphicsStream SaveToStream(ImageFileFormat destFormat, Texture srcTexture)
		{
			GraphicsStream stream = new GraphicsStream();
			srcTexture.Bitmap.Save(stream, ImageFormat.Jpeg);
			stream.Position = 0;
			return stream;
		}
	}
}
