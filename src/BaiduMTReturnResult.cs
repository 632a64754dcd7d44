/*
 * A plain data holder that JavaScriptSerializer fills from the reply by matching the lowercase
 * property names from, to and trans_result; BaiduMTClient reads only trans_result.
 */
namespace Baidu_MT
{
	using Sdl.LanguagePlatform.TranslationMemory;
	using Sdl.LanguagePlatform.Core;
	using System.Linq;
	using Sdl.Core.Globalization;

	public class BaiduMTReturnResult 
	{
		private string _from;
		private string _to;
		private BaiduMTTransResult[] _trans_result;

		public string from
		{
			get
			{
				return _from;
			}
			set
			{
				_from = value;
			}
		}

		public string to
		{
			get
			{
				return _to;
			}

			set
			{
				_to = value;
			}
		}

		public BaiduMTTransResult[] trans_result
		{
			get
			{
				return _trans_result;
			}

			set
			{
				_trans_result = value;
			}
		}
	}

}
