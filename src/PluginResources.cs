/*
 * Exposes the plugin's localized strings as static properties, each reading one entry from the
 * embedded "Baidu_MT.PluginResources" resource set through one shared ResourceManager that is
 * created on first use. Every getter passes resourceCulture, so setting Culture changes the
 * culture used by later lookups; while it is null, lookups use the current UI culture.
 */
namespace Baidu_MT
{
	[global::System.Diagnostics.DebuggerNonUserCode()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	public class PluginResources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal PluginResources()
		{
		}

		public static string Plugin_Description
		{
			get
			{
				// The resource key here is computed by StringDecoder.Decode rather than written
				// out; the next three properties work the same way.
				return ResourceManager.GetString(StringDecoder.Decode(1962), resourceCulture);
			}
		}

		public static string Plugin_Name
		{
			get
			{
				return ResourceManager.GetString(StringDecoder.Decode(2002), resourceCulture);
			}
		}

		public static string Plugin_NiceName
		{
			get
			{
				return ResourceManager.GetString(StringDecoder.Decode(2028), resourceCulture);
			}
		}

		public static string Plugin_Tooltip
		{
			get
			{
				return ResourceManager.GetString(StringDecoder.Decode(2062), resourceCulture);
			}
		}

		public static string Plugin_appID
		{
			get
			{
				// GetString returns null when the resource set has no entry with this name.
				return ResourceManager.GetString("Plugin_appID", resourceCulture);
			}
		}

		public static string Plugin_appSecret
		{
			get
			{
				return ResourceManager.GetString("Plugin_appSecret", resourceCulture);
			}
		}

		public static string Plugin_Type
		{
			get
			{
				return ResourceManager.GetString("Plugin_Type", resourceCulture);
			}
		}

		public static string Plugin_Ignoretag
		{
			get
			{
				return ResourceManager.GetString("Plugin_Ignoretag", resourceCulture);
			}
		}

		public static string Plugin_Sourcelangcode
		{
			get
			{
				return ResourceManager.GetString("Plugin_Sourcelangcode", resourceCulture);
			}
		}

		public static string Plugin_Targetlangcode
		{
			get
			{
				return ResourceManager.GetString("Plugin_Targetlangcode", resourceCulture);
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// Built on the first access and cached in resourceMan, so every later lookup
				// reuses the same manager.
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("Baidu_MT.PluginResources", typeof(PluginResources).Assembly);
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			// This affects only this class's getters; Properties.Resources keeps its own separate
			// culture field.
			set
			{
				resourceCulture = value;
			}
		}
	}
}
