// Stand-in for Managed DirectX (Microsoft.DirectX, Microsoft.DirectX.Direct3D), which does not
// exist on this machine. Only the members that frmModLauncher and frmCreateGamePictures call.
// TODO(issue 7): decode and encode for real.
using System;
using System.IO;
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

	public class Device
	{
		public RenderStates RenderState = new RenderStates();

		public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, PresentParameters presentationParameters)
		{
		}
	}

	public class Texture : IDisposable
	{
		public void Dispose()
		{
		}
	}

	public static class TextureLoader
	{
		public static Texture FromFile(Device device, string srcFile)
		{
			throw new NotImplementedException();
		}

		public static Microsoft.DirectX.GraphicsStream SaveToStream(ImageFileFormat destFormat, Texture srcTexture)
		{
			throw new NotImplementedException();
		}
	}
}
