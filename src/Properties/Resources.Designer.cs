namespace 亿愿商务邮件批发.Properties
{
	[global::System.Runtime.CompilerServices.CompilerGenerated]
	[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager("亿愿商务邮件批发.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static global::System.Drawing.Bitmap backcolor
		{
			get
			{
				object objectValue = ResourceManager.GetObject("backcolor", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap bold
		{
			get
			{
				object objectValue = ResourceManager.GetObject("bold", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap CenterJustifyImage
		{
			get
			{
				object objectValue = ResourceManager.GetObject("cj", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap color
		{
			get
			{
				object objectValue = ResourceManager.GetObject("color", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap AttachmentImage
		{
			get
			{
				object objectValue = ResourceManager.GetObject("fj", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap image
		{
			get
			{
				object objectValue = ResourceManager.GetObject("image", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap indent
		{
			get
			{
				object objectValue = ResourceManager.GetObject("indent", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap italic
		{
			get
			{
				object objectValue = ResourceManager.GetObject("italic", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap link
		{
			get
			{
				object objectValue = ResourceManager.GetObject("link", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap LeftJustifyImage
		{
			get
			{
				object objectValue = ResourceManager.GetObject("lj", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap OrderedListImage
		{
			get
			{
				object objectValue = ResourceManager.GetObject("ol", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap outdent
		{
			get
			{
				object objectValue = ResourceManager.GetObject("outdent", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap RightJustifyImage
		{
			get
			{
				object objectValue = ResourceManager.GetObject("rj", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap underscore
		{
			get
			{
				object objectValue = ResourceManager.GetObject("underscore", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal static global::System.Drawing.Bitmap UnorderedListImage
		{
			get
			{
				object objectValue = ResourceManager.GetObject("uol", resourceCulture);
				return (global::System.Drawing.Bitmap)objectValue;
			}
		}

		internal Resources()
		{
		}
	}
}
