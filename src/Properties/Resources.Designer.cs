namespace Baidu_MT.Properties
{
	[global::System.Diagnostics.DebuggerNonUserCode()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("Baidu_MT.Properties.Resources", typeof(Resources).Assembly);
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

		internal static string IncludeTag_Index
		{
			get
			{
				return ResourceManager.GetString("IncludeTag_Index", resourceCulture);
			}
		}

		internal static string ExcludeTag_Index
		{
			get
			{
				return ResourceManager.GetString("ExcludeTag_Index", resourceCulture);
			}
		}

		internal static string SecondMachine_Index
		{
			get
			{
				return ResourceManager.GetString("SecondMachine_Index", resourceCulture);
			}
		}
	}
}
