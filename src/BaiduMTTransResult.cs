/*
 * Holds one trans_result entry filled by property name; BaiduMTClient reads dst as the
 * translation, and src is not read there.
 */
namespace Baidu_MT
{
	using Sdl.LanguagePlatform.TranslationMemory;
	using Sdl.LanguagePlatform.Core;
	using Sdl.Core.Globalization;

	public class BaiduMTTransResult
	{
		private string _src;
		private string _dst;


		public string src
		{
			get
			{
				return _src;
			}
			set
			{
				_src = value;
			}
		}

		public string dst
		{
			get
			{
				return _dst;
			}

			set
			{
				_dst = value;
			}
		}
	}
}
