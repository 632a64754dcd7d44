namespace Baidu_MT {
	using Sdl.LanguagePlatform.TranslationMemoryApi;
	using Sdl.LanguagePlatform.TranslationMemory;
	using Sdl.LanguagePlatform.Core;
	using Sdl.LanguagePlatform.Core.Tokenization;
	using System.Text.RegularExpressions;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net.Security;
	using System.Security.Cryptography.X509Certificates;
	using System.Web;
	using System.Web.Script.Serialization;

	/// <summary>
	/// Language direction implementation.
	/// </summary>
	/// <remarks>Each <see cref="IListTranslationProvider"/> has a collection of <see cref="ListTranslationProviderLanguageDirection"/>
	/// objects. Each of these objects implements most of its behaviour by deferring to its parent
	/// <see cref="ListTranslationProvider"/> object. The main implementation of work is mostly done in a
	/// <see cref="ListTranslationProviderElementVisitor"/> which implements a variant of the Visitor design
	/// pattern</remarks>
	public class ListTranslationProviderLanguageDirection : ITranslationProviderLanguageDirection {
		/// <summary>
		/// The parent provider supplies the options and receives no calls back from this class, so
		/// replacing the provider after construction has no effect here.
		/// </summary>
		private ListTranslationProvider _provider;
		private LanguagePair _languageDirection;
		private ListTranslationOptions _options;
		private ListTranslationProviderElementVisitor _visitor;
		/// <summary>
		/// Each inner list holds the sent text at index 0 and the translation at index 1, as built
		/// by get_TUlist.
		/// </summary>
		private List<List<string>> listTrans;
		private Common common;
		private BaiduMTClient bc;

		/// <summary>
		/// Options are read once here, and the visitor gets the same instance, so both see the same
		/// option values.
		/// </summary>
		public ListTranslationProviderLanguageDirection(ListTranslationProvider provider, LanguagePair languages) {
			common = new Common();
			bc = new BaiduMTClient();
			_provider = provider;
			_languageDirection = languages;
			_options = _provider.Options;
			_visitor = new ListTranslationProviderElementVisitor(_options);
		}

		/// <summary>
		/// Gets the source language of this translation provider language direction.
		/// </summary>
		public System.Globalization.CultureInfo SourceLanguage {
			get { return _languageDirection.SourceCulture; }
		}

		/// <summary>
		/// Gets the target language of this translation provider language direction.
		/// </summary>
		public System.Globalization.CultureInfo TargetLanguage {
			get { return _languageDirection.TargetCulture; }
		}

		/// <summary>
		/// Gets the translation provider that this translation provider language direction belongs to.
		/// </summary>
		public ITranslationProvider TranslationProvider {
			get { return _provider; }
		}
		/// <summary>
		/// Wraps every run that starts with % and ends before whitespace in a div marked no-t, so
		/// that placeholders such as "%s" or "%1$d" can be kept as one unit. HtmlEncode keeps any
		/// &amp;, &lt; or &gt; inside the run from being read as markup. For example, "Press %s
		/// now" becomes "Press &lt;div no-t=\"\"&gt;%s&lt;/div&gt; now".
		/// </summary>
		private string NonTranslationHaldler(string textLine) {
			// %C连接符问题修复
			return new Regex("%\\S+").Replace(textLine, new MatchEvaluator(AddNonTranslationTag));
		}
		private static string AddNonTranslationTag(Match match) {
			return "<div no-t=\"\">" + HttpUtility.HtmlEncode(match.Value) + "</div>";
		}
		/// <summary>
		/// 不可断空格修补
		/// </summary>
		/// <param name="textLine"></param>
		/// <returns></returns>
		private string PatchNonBreaking(string textLine) {
			return new Regex("[\u2000-\u200D\u00A0]+").Replace(textLine, "");
		}

		/// <summary>
		/// Searches for a single segment.
		/// </summary>
		/// <param name="settings">Settings to use for the search operation.</param>
		/// <param name="segment">The segment to search for.</param>
		/// <returns>A <see cref="SearchResults"/> object containing the results of the search operation.</returns>
		public SearchResults SearchSegment(SearchSettings settings, Segment segment) {
			// The visitor is shared by all calls on this instance. It must be reset before
			// visiting so that plain text from the previous segment is not carried into this one.
			_visitor.Reset();

			foreach (SegmentElement segmentElement in segment.Elements) {
				segmentElement.AcceptSegmentElementVisitor(_visitor);
			}

			SearchResults results = new SearchResults();
			results.SourceSegment = segment.Duplicate();
			Segment targetSegment = new Segment(_languageDirection.TargetCulture);
			// plainText comes from the visitor, and transText is the segment's own string form
			// with its tag markup. result is the tag-stripped, trimmed text used both for the
			// emptiness check and as the request text in exclude-tag mode.
			string plainText = _visitor.PlainText;
			string transText = PatchNonBreaking(segment.Duplicate().ToString());
			string result = common.StripTags(plainText).Trim();

			// Only NormalSearch reaches the service. Concordance and other modes return an empty
			// SearchResults.
			if (settings.Mode == SearchMode.NormalSearch) {
				// A segment that is empty, whitespace or only tags produces no request and no
				// result.
				if (result != "") {
					// This writes into the caller's settings object, not a copy.
					settings.MaxResults = 3;
					listTrans = null;

					// The app ID, the secret and the tag mode must all be set. Otherwise no
					// request is sent.
					if (_options.appID != "" && _options.appSecret != "" && _options.Ignoretag != "") {
						// Include-tag mode sends the tagged text so the tag placer can later map
						// tags from the reply back onto the segment. Exclude-tag mode sends only
						// the stripped text.
						if (_options.Ignoretag == Properties.Resources.IncludeTag_Index) {
							listTrans = bc.get_TUlist(_options.appID, _options.appSecret, transText, _options.Sourcelangcode, _options.Targetlangcode);
						}
						else if (_options.Ignoretag == Properties.Resources.ExcludeTag_Index) {
							listTrans = bc.get_TUlist(_options.appID, _options.appSecret, result, _options.Sourcelangcode, _options.Targetlangcode);
						}
						// For this provider type each request is followed by a one-second pause,
						// which spaces out consecutive calls. This adds one second per segment.
						if (_options.Type == Properties.Resources.SecondMachine_Index) {
							System.Threading.Thread.Sleep(1000);
						}
					}
					// get_TUlist always returns exactly one pair, so a normal request yields one
					// result per segment.
					if (listTrans != null && listTrans.Count > 0) {
						foreach (List<string> list in listTrans) {
							// targetSegment is shared across the loop, so with more than one pair
							// the texts would pile up in it.
							targetSegment.Add(list[1]);
							results.Add(CreateMTResult(segment, targetSegment, transText, list[1]));
						}
					}
					else {
						// An empty suggestion is still returned so that the segment shows an entry
						// rather than nothing.
						targetSegment.Add("");
						results.Add(CreateMTResult(segment, targetSegment, transText, ""));
					}
				}
			}
			return results;
		}


		/// <summary>
		/// Creates a search result. This example implementation always returns 100% matches.
		/// </summary>
		/// <param name="searchSegment">The segment to search for.</param>
		/// <param name="translation">The target segment being returned as a search result.</param>
		/// <returns></returns>
		private SearchResult CreateSearchResult(Segment searchSegment, Segment translation, string sourceSegment, bool formattingPenalty, string contentPenalty) {
			TranslationUnit translationUnit = new TranslationUnit();
			Segment sSegment = new Segment();
			sSegment.Add(sourceSegment);
			translationUnit.SourceSegment = sSegment;
			translationUnit.TargetSegment = translation;
			// The id comes from this object's hash code with an empty GUID. It identifies this
			// instance only and is not stable across runs.
			translationUnit.ResourceId = new PersistentObjectToken(translationUnit.GetHashCode(), Guid.Empty);
			int mtScore = 100;
			translationUnit.Origin = TranslationUnitOrigin.TM;
			SearchResult searchResult = new SearchResult(translationUnit);
			// set up scoring
			searchResult.ScoringResult = new ScoringResult();
			searchResult.ScoringResult.BaseScore = mtScore;

			if (formattingPenalty) {
				translationUnit.ConfirmationLevel = Sdl.Core.Globalization.ConfirmationLevel.Draft;
				Penalty penalty = new Penalty(PenaltyType.TagMismatch, 1);
				searchResult.ScoringResult.ApplyPenalty(penalty);
			}

			// penalise content penalty by this much
			else if (int.Parse(contentPenalty) <= 100) {
				int finalContentPenalty = 100 - int.Parse(contentPenalty);
				translationUnit.ConfirmationLevel = Sdl.Core.Globalization.ConfirmationLevel.Draft;
				Penalty penalty = new Penalty(PenaltyType.ProviderPenalty, finalContentPenalty);
				searchResult.ScoringResult.ApplyPenalty(penalty);
			}
			return searchResult;
		}
		/// <summary>
		/// Base score 0 and Draft level make the output an unscored suggestion for review. If
		/// Ignoretag matches neither mode, the unit's segments are never assigned.
		/// </summary>
		private SearchResult CreateMTResult(Segment searchSegment, Segment targetSegment,string sourcestring, string targetstring) {
			TranslationUnit translationUnit = new TranslationUnit();
			Segment sSegment =null;
			Segment tSegment = null;
			if (_options.Ignoretag == Properties.Resources.IncludeTag_Index) {
				sSegment = searchSegment.Duplicate();
				// Include-tag mode keeps the full source with tags. The tag placer rebuilds a
				// tagged target only when CheckTarget accepts the reply. Otherwise the untagged
				// target text is used.
				Baidu_MT_TranslationProviderTagPlacer tagPlacer = new Baidu_MT_TranslationProviderTagPlacer(sSegment);
				translationUnit.SourceSegment = sSegment;
				if (tagPlacer.CheckTarget(targetstring)) {
					tSegment = tagPlacer.GetTaggedSegment(targetstring).Duplicate();
					translationUnit.TargetSegment = tSegment;
				}
				else {
					translationUnit.TargetSegment = targetSegment;
				}
			}
			else if (_options.Ignoretag == Properties.Resources.ExcludeTag_Index) {
				// Exclude-tag mode strips tags from both sides, so neither segment carries
				// formatting.
				sSegment = new Segment();
				sSegment.Add(common.StripTags(sourcestring));
				translationUnit.SourceSegment = sSegment;

				tSegment = new Segment();
				tSegment.Add(common.StripTags(targetstring));
				translationUnit.TargetSegment = tSegment;
			}
			// As in CreateSearchResult, this id is per-instance and not stable.
			translationUnit.ResourceId = new PersistentObjectToken(translationUnit.GetHashCode(), Guid.Empty);
			translationUnit.Origin = TranslationUnitOrigin.MachineTranslation;
			int mtScore = 0;
			SearchResult searchResult = new SearchResult(translationUnit);
			// set up scoring
			searchResult.ScoringResult = new ScoringResult();
			searchResult.ScoringResult.BaseScore = mtScore;

			translationUnit.ConfirmationLevel = Sdl.Core.Globalization.ConfirmationLevel.Draft;

			return searchResult;
		}

		/// <summary>
		/// Boolean flag indicating if this supports translation direction reversing (i.e. swapping source and target).
		/// </summary>
		public bool CanReverseLanguageDirection {
			// Translations are requested only in the configured direction.
			get { return false; }
		}

		/// <summary>
		///  Searches for the specified segments.
		/// </summary>
		/// <param name="settings">An array of Settings to use for each individual search operation.</param>
		/// <param name="segments">An array of search segments.</param>
		/// <returns>An array of SearchResults object containing the results of each search operation.</returns>
		public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments) {
			// Segments are sent one at a time, each with its own request and any configured pause.
			SearchResults[] results = new SearchResults[segments.Length];

			for (int i = 0; i < segments.Length; i++) {
				results[i] = SearchSegment(settings, segments[i]);
			}
			return results;
		}

		/// <summary>
		/// Searches segments as a batch, with masking of which segments to actually search for. A null mask must mean to process all segments.
		/// Masking is necessary for multi-threaded performance, as each thread works on one language direction
		/// and all segments are sent to all language directions in multiple threads.
		/// </summary>
		/// <param name="settings">An array of Settings to use for each individual search operation.</param>
		/// <param name="segments">An array of search segments.</param>
		/// <param name="mask">An array of booleans that indicates whether or not to process the segment in the corresponding position in the <code>segments</code> array.</param>
		/// <returns>An array of SearchResults object containing the results of each search operation.</returns>
		public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, Boolean[] mask) {
			// As in SearchTranslationUnitsMasked, a null mask means every segment is processed.
			// A mask that is set must have one entry per segment.
			if (segments == null) {
				throw new ArgumentNullException("segments can not be null");
			}

			if (mask != null && mask.Length != segments.Length) {
				throw new ArgumentException("mask length must match length of segments array");
			}

			SearchResults[] results = new SearchResults[segments.Length];

			for (int i = 0; i < segments.Length; i++) {
				if (mask == null || mask[i]) {
					results[i] = SearchSegment(settings, segments[i]);
				}
				else {
					// Skipped positions stay null so that output indexes line up with input
					// indexes.
					results[i] = null;
				}
			}
			return results;
		}



		/// <summary>
		/// Searches for the specified string.
		/// </summary>
		/// <param name="settings">Settings to use for the search operation.</param>
		/// <param name="searchString">The string to search for.</param>
		/// <returns>A <see cref="SearchResults"/> object containing the results of the search operation.</returns>
		public SearchResults SearchText(SearchSettings settings, string searchString) {
			// A target concordance search builds the segment in the target culture. Every other
			// mode uses the source culture.
			Segment searchSegment = new Segment(_languageDirection.SourceCulture);

			if (settings.Mode == SearchMode.TargetConcordanceSearch) {
				searchSegment = new Segment(_languageDirection.TargetCulture);
			}

			searchSegment.Add(searchString);

			SearchResults results = SearchSegment(settings, searchSegment);

			// Apple a very simple concordance search implementation to find the
			// searchString on source or target search. (It will only find single
			// token strings, but you can expand on this).

			foreach (SearchResult searchResult in results) {
				if (settings.Mode == SearchMode.ConcordanceSearch) {
					Segment segment = searchResult.MemoryTranslationUnit.SourceSegment;
					segment.Tokens = Tokenize(segment);
					searchResult.ScoringResult.MatchingConcordanceRanges = CollectConcordanceMatchRanges(segment, searchString);
				}
				else if (settings.Mode == SearchMode.TargetConcordanceSearch) {
					Segment segment = searchResult.MemoryTranslationUnit.TargetSegment;
					segment.Tokens = Tokenize(segment);
					searchResult.ScoringResult.MatchingConcordanceRanges = CollectConcordanceMatchRanges(segment, searchString);
				}
			}
			return results;
		}

		/// <summary>
		/// Gives one SimpleToken per non-empty text element, spanning the whole text. Tags and
		/// empty texts are skipped and do not advance the index. For example, "Hello" as the first
		/// text gives SegmentRange(0, 0, 4).
		/// </summary>
		private List<Token> Tokenize(Segment segment) {
			List<Token> tokens = new List<Token>();
			int tokenIndex = 0;

			foreach (SegmentElement element in segment.Elements) {
				if (element == null) continue;

				Text text = element as Text;
				if (text != null && !string.IsNullOrEmpty(text.Value)) {
					SimpleToken token = new SimpleToken(text.Value);
					token.Span = new SegmentRange(tokenIndex, 0, text.Value.Length - 1);
					tokens.Add(token);
					tokenIndex++;
				}
			}
			return tokens;
		}

		/// <summary>
		/// Finds case-insensitive ordinal matches in each text element. The search resumes after
		/// each hit, so matches never overlap: "aa" in "aaaa" gives two ranges, (t,0,1) and
		/// (t,2,3). tokenIndex advances only on non-empty text elements, as in Tokenize, so each
		/// range points at the matching token.
		/// </summary>
		private List<SegmentRange> CollectConcordanceMatchRanges(Segment segment, string searchString) {
			List<SegmentRange> ranges = new List<SegmentRange>();
			int searchStringLength = searchString.Length;
			int tokenIndex = 0;

			foreach (SegmentElement element in segment.Elements) {
				Text text = element as Text;
				if (text != null && !string.IsNullOrEmpty(text.Value)) {
					int index = text.Value.IndexOf(searchString, StringComparison.OrdinalIgnoreCase);
					while (index >= 0 && index < text.Value.Length) {
						SegmentRange range =
							new SegmentRange(tokenIndex, index, index + searchStringLength - 1);
						ranges.Add(range);

						index += searchStringLength;
						if (index < text.Value.Length)
							index = text.Value.IndexOf(searchString, index, StringComparison.OrdinalIgnoreCase);
					}
					tokenIndex++;
				}
			}
			return ranges;
		}


		/// <summary>
		/// Searches for a single translation unit.
		/// </summary>
		/// <param name="settings">Settings to use for the search operation.</param>
		/// <param name="translationUnit">The translation unit to search for.</param>
		/// <returns>A <see cref="SearchResults"/> object containing the results of the search operation.</returns>
		public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit) {
			// Only the source segment is used, and the unit's existing target is ignored.
			return SearchSegment(settings, translationUnit.SourceSegment);
		}

		/// <summary>
		/// Searches for the specified translation units.
		/// </summary>
		/// <param name="settings">An array of Settings to use for each individual search operation.</param>
		/// <param name="translationUnits">An array of translation units to search for.</param>
		/// <returns>An array of SearchResults objects containing the results of each search operation.</returns>
		public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits) {
			SearchResults[] results = new SearchResults[translationUnits.Length];
			for (int i = 0; i < translationUnits.Length; i++) {
				results[i] = SearchSegment(settings, translationUnits[i].SourceSegment);
			}
			return results;
		}

		/// <summary>
		/// Searches the specified translation units with masking. Masking is necessary for performance because some
		/// translation providers may be multi-threaded and will generally receive all translation units and will be
		/// expected to handle them using the mask appropriately.
		/// </summary>
		/// <param name="settings">SearchSettings an array of Settings to use for each individual search operation.</param>
		/// <param name="translationUnits">An array of translation units to search for.</param>
		/// <param name="mask">An array of booleans that indicates whether or not to process the translation unit in the same position in the translationUnits array. If null then the assumption is to process all translation units.</param>
		/// <returns>SearchResults[] an array of SearchResults objects containing the results of each search operation.</returns>
		public SearchResults[] SearchTranslationUnitsMasked(
			SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask) {
			// A null mask means every unit is processed. A mask shorter than the array throws
			// IndexOutOfRangeException.
			List<SearchResults> output = new List<SearchResults>();
			int index = 0;
			foreach (TranslationUnit tu in translationUnits) {
				if (mask == null || mask[index]) {
					SearchResults results = SearchTranslationUnit(settings, tu);
					output.Add(results);
				}
				else {
					output.Add(null);
				}
				index++;
			}
			return output.ToArray();
		}

		/// <summary>
		/// Adds translation units (replaces existing one, or creates a new one) to the translation memory.
		/// </summary>
		/// <param name="translationUnits">An array of translation units to add or update.</param>
		/// <param name="settings">Settings to use for the add operation.</param>
		/// <param name="mask">An array of booleans that indicate whether or not a translation unit in the input array <code>translationUnits</code> should be added at the corresponding array position. If null assume we must process all translation units.</param>
		/// <returns>An array of ImportResult objects containing details on how the translation units were added.</returns>
		public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask) {
			// Nothing is stored, and the returned array is always empty whatever the input.
			List<ImportResult> output = new List<ImportResult>();
			// We don't need to implement this for this sample or as a feature of all translation providers
			return output.ToArray();
		}

		/// <summary>
		/// Updates the specified translation unit in the translation memory.
		/// </summary>
		/// <param name="translationUnit">The translation unit to update.</param>
		/// <returns>An <see cref="ImportResult"/> object containing details on how the translation unit was added.</returns>
		public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit) {
			// We don't need to implement this for this sample or as a feature of all translation providers
			ImportResult result = new ImportResult();
			return result;
		}

		/// <summary>
		/// Updates the specified translation units in the translation memory.
		/// </summary>
		/// <param name="translationUnits">The translation units to update.</param>
		/// <returns>An array of <see cref="ImportResult"/> objects containing details on how the translation units were added.</returns>
		public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits) {
			// We don't need to implement this for this sample or as a feature of all translation providers
			List<ImportResult> output = new List<ImportResult>();
			return output.ToArray();
		}

		/// <summary>
		/// Adds/Updates specified translation units
		/// </summary>
		/// <param name="translationUnits">An array of translation units to add/update at the current location.</param>
		/// <param name="previousTranslationHashes">An array of the expected previous hashcodes of the translations. In a overwrite scenario, if the
		///   translation passed in does not match the hashcode of the previous segment the update will fail to save the 
		///   segment</param>
		/// <param name="settings">Settings to use for the add operations.</param>
		/// <param name="mask">An array of booleans that indicate whether or not a translation unit in the input array <code>translationUnits</code> should be added at the corresponding array position. If null assume we must process all translation units.</param>
		/// <returns>An array of ImportResult objects containing details on how the translation units were added.</returns>
		public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask) {
			// previousTranslationHashes is not read. Each selected unit gets the default
			// ImportResult from AddTranslationUnit, and masked-out positions get null.
			List<ImportResult> output = new List<ImportResult>();
			int index = 0;

			foreach (TranslationUnit tu in translationUnits) {
				if (mask == null || mask[index]) {
					ImportResult resultswrapper = AddTranslationUnit(tu, settings);
					output.Add(resultswrapper);
				}
				else {
					output.Add(null);
				}
				index++;
			}

			return output.ToArray();
		}

		/// <summary>
		/// Adds a specified translation unit.
		/// </summary>
		/// <param name="translationUnit">The translation unit to add.</param>
		/// <param name="settings">Settings to use for the add operation.</param>
		/// <returns>An ImportResult object containing details on how the translation unit was added.</returns>
		/// <remarks>
		/// If the Origin property is MachineTranslation then this is a candidate for being stored in the scrap memory. 
		/// Optionally, the implementation can refuse to store it (for example, if it is already stored in another memory).
		/// If the implementation decides to store it, it must be ignored in all future TM lookups.
		/// </remarks>
		public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings) {
			// We don't need to implement this for this sample or as a feature of all translation providers
			ImportResult result = UpdateTranslationUnit(translationUnit);
			return result;
		}


		/// <summary>
		/// Adds the specified translation units.
		/// </summary>
		/// <param name="translationUnits">The translation units to add.</param>
		/// <param name="settings">Settings to use for each add operation.</param>
		/// <returns>An array of ImportResult objects containing details on how the translation units were added.</returns>
		/// <remarks>
		/// If the Origin property is MachineTranslation then this is a candidate for being stored in the scrap memory. 
		/// Optionally, the implementation can refuse to store it (for example, if it is already stored in another memory).
		/// If the implementation decides to store it, it must be ignored in all future TM lookups.
		/// </remarks>
		public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings) {
			List<ImportResult> output = new List<ImportResult>();
			// We don't need to implement this for this sample or as a feature of all translation providers
			return output.ToArray();
		}


		/// <summary>
		/// Adds/updates the specified translation units.
		/// </summary>
		/// <param name="translationUnits">The translation units to add/update.</param>
		/// <param name="previousTranslationHashes">An array of the expected previous hashcodes of the translations. In a overwrite scenario, if the
		///   translation passed in does not match the hashcode of the previous segment the update will fail to save the 
		///   segment</param>
		/// <param name="settings">Settings to use for each add operation.</param>
		/// <returns>An array of ImportResult objects containing details on how the translation units were added.</returns>
		public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings) {
			List<ImportResult> output = new List<ImportResult>();
			// We don't need to implement this for this sample or as a feature of all translation providers
			return output.ToArray();
		}
	}
}
