// Stand-in for the host's SDK (Sdl.LanguagePlatform.TranslationMemory): only what the plug-in and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using Sdl.Core.Globalization;
using Sdl.LanguagePlatform.Core;

namespace Sdl.LanguagePlatform.TranslationMemory
{
    /// <summary>
    /// Only Other here; the SDK's TranslationMethod also has TranslationMemory and
    /// MachineTranslation.
    /// </summary>
    public enum TranslationMethod { Other }

    /// <summary>
    /// The SDK's SearchMode has more modes than these three, such as ExactSearch and FullSearch.
    /// </summary>
    public enum SearchMode { NormalSearch, ConcordanceSearch, TargetConcordanceSearch }

    public class SearchSettings
    {
        public SearchMode Mode { get; set; }
        public int MaxResults { get; set; }
    }

    public enum TranslationUnitOrigin { TM, MachineTranslation }

    public class PersistentObjectToken
    {
        public PersistentObjectToken(int id, Guid guid) { Id = id; Guid = guid; }
        public int Id { get; private set; }
        public Guid Guid { get; private set; }
    }

    public class TranslationUnit
    {
        public Segment SourceSegment { get; set; }
        public Segment TargetSegment { get; set; }
        public PersistentObjectToken ResourceId { get; set; }
        public TranslationUnitOrigin Origin { get; set; }
        public ConfirmationLevel ConfirmationLevel { get; set; }
    }

    public enum PenaltyType { TagMismatch, ProviderPenalty }

    public class Penalty
    {
        public Penalty(PenaltyType type, int malus) { Type = type; Malus = malus; }
        public PenaltyType Type { get; private set; }
        public int Malus { get; private set; }
    }

    public class ScoringResult
    {
        public ScoringResult() { AppliedPenalties = new List<Penalty>(); }
        public int BaseScore { get; set; }
        public List<Penalty> AppliedPenalties { get; private set; }
        public List<SegmentRange> MatchingConcordanceRanges { get; set; }
        public void ApplyPenalty(Penalty penalty) { AppliedPenalties.Add(penalty); }
    }

    public class SearchResult
    {
        public SearchResult(TranslationUnit memoryTranslationUnit) { MemoryTranslationUnit = memoryTranslationUnit; }
        public TranslationUnit MemoryTranslationUnit { get; private set; }
        public ScoringResult ScoringResult { get; set; }
    }

    public class SearchResults : IEnumerable<SearchResult>
    {
        private readonly List<SearchResult> _results = new List<SearchResult>();
        public Segment SourceSegment { get; set; }
        public int Count { get { return _results.Count; } }
        public SearchResult this[int index] { get { return _results[index]; } }
        public void Add(SearchResult result) { _results.Add(result); }
        public IEnumerator<SearchResult> GetEnumerator() { return _results.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ImportSettings { }

    public class ImportResult { }
}
