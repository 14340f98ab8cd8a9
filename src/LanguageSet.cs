/*
 * Builds a fixed in-memory table of languages and turns a language code into a numeric language
 * id. The constructor runs Init, which creates every Language record in a local list, sorts the
 * list by Name, and fills three dictionaries keyed by the lower-cased short code, three-letter ISO
 * 639-3 code and two-letter ISO 639-1 code. GetLanguageId then probes those dictionaries in a
 * fixed order, short code first, and returns the id of the first hit or 0. The dictionaries are
 * the only state the two methods share, and they are filled by the time the constructor returns.
 */
namespace IntegrationUtility
{
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// Keeps three code indexes over one set of Language objects. An entry reachable through several
  /// codes is the same object in each dictionary, so its Id does not depend on which index finds
  /// it. Which entry holds a code shared by several entries is decided once, in Init, and never
  /// changes afterwards unless a caller edits the dictionaries.
  /// </summary>
  public class LanguageSet
  {
    #region Properties

    /// <summary>
    /// Keyed by lower-cased three-letter code. Many entries share a key, for example every Spanish
    /// variant lists "spa". The entry whose Name sorts first holds the key, so "spa" maps to
    /// Spanish (3039). The setter is public, so a caller that replaces or edits this dictionary
    /// changes what GetLanguageId returns.
    /// </summary>
    public Dictionary<string,Language> ISO639_3 { get; set;}
    /// <summary>
    /// Keyed by lower-cased two-letter code and filled by the same first-by-Name rule. For example,
    /// "en" maps to English (2899) rather than to a regional variant, because "English" sorts
    /// before "English (Australia)" and the other variants. Entries with an empty two-letter code
    /// are absent.
    /// </summary>
    public Dictionary<string, Language> ISO639_1 { get; set; }
    /// <summary>
    /// Keyed by lower-cased short code. Every entry in the table has a short code, and no two share
    /// one. This index is therefore the only way to reach entries whose ISO codes are empty, such
    /// as both Punjabi scripts or Kazakh.
    /// </summary>
    public Dictionary<string, Language> NameShort { get; set; }
    #endregion Properties


    #region (Constructors) 

    public LanguageSet()
    {
      // The dictionaries stay null until Init assigns them, so Init must run before any lookup.
      // Each new LanguageSet rebuilds the whole table.
      Init();
    }

    #endregion (Constructors) 

    #region (Methods) 

    /// <summary>
    /// Returns the language Id for a code by probing the short-code index, then ISO 639-3, then ISO
    /// 639-1. Keys are stored lower-cased and the dictionaries compare ordinally, so the caller
    /// must pass lower case: "eng" returns 2899 but "ENG" returns 0. A null code makes ContainsKey
    /// throw ArgumentNullException instead of returning 0.
    /// </summary>
    public int GetLanguageId(string pCode)
    {
      // Short codes are checked first, and this order decides the result when a short code equals
      // another entry's ISO code. For "sme", this branch returns Sami, Northern (3142), although
      // ISO639_3["sme"] holds Sami (3015) because "Sami" sorts before "Sami, Northern".
      if (this.NameShort.ContainsKey(pCode))
      {
        // Returns the Id of the only entry that has this short code.
        return (this.NameShort[pCode].Id);
      }
      else if (this.ISO639_3.ContainsKey(pCode))
      {
        // Reached only when no entry uses pCode as its short code. For example, "nso" is the
        // three-letter code of Sotho, whose short code is "soh", so this branch returns 3099.
        // Likewise "nob" returns Norwegian (Bokmål) (2989).
        return (this.ISO639_3[pCode].Id);
      }
      else if (this.ISO639_1.ContainsKey(pCode))
      {
        // Most two-letter codes are answered here. For example, "pt" returns Portuguese (3006),
        // because "Portuguese" sorts before "Portuguese (Brasil)". "hr" and "sr" are also short
        // codes, so the first branch answers them with the same entries.
        return (this.ISO639_1[pCode].Id);
      }
      else
      {
        // No entry in the table has Id 0, so 0 marks an unknown code, an empty string or a code
        // that is not lower case. An empty string never matches, because empty codes are left out
        // of every index.
        return (0);
      }
    }

    /// <summary> 
    /// Init languages set.
    /// Languages are sorted by name in ascending order before being indexed by their codes.
    /// </summary> 
    private void Init()
    {
      // Entries are collected in a local list first, so their position in the source has no effect
      // on the indexes. Only the Name order applied below decides which entry wins a shared code,
      // and new entries can be appended anywhere.
      List<Language> languages = new List<Language>();

      // Regional variants reuse the base language's ISO codes, so this entry is found only by
      // "bra". Both "por" and "pt" resolve to Portuguese (3006).
      languages.Add(new Language() {Id = 3103, Name = "Portuguese (Brasil)", NameShort = "bra", NameOriginal = "Português (Brasil)", ISO639_3 = "por", ISO639_1 = "pt"}); 
      languages.Add(new Language() {Id = 3104, Name = "Gujarati", NameShort = "guj", NameOriginal = "ગુજરાતી", ISO639_3 = "guj", ISO639_1 = "gu"}); 
      languages.Add(new Language() {Id = 3105, Name = "Standard Hindi", NameShort = "hin", NameOriginal = "हिन्दी", ISO639_3 = "hin", ISO639_1 = "hi"}); 
      // Empty ISO codes are skipped during indexing, so this entry can be reached only through its
      // short code "gur".
      languages.Add(new Language() {Id = 3107, Name = "Punjabi (Gurmukhi script)", NameShort = "gur", NameOriginal = "پنجابی گورمکھی", ISO639_3 = "", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3117, Name = "Bosnian", NameShort = "bos", NameOriginal = "Bosnian", ISO639_3 = "bos", ISO639_1 = "bs"}); 
      languages.Add(new Language() {Id = 3099, Name = "Sotho", NameShort = "soh", NameOriginal = "Sesotho", ISO639_3 = "nso", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3100, Name = "Xhosa", NameShort = "xho", NameOriginal = "Isixhosa", ISO639_3 = "xho", ISO639_1 = "xh"}); 
      languages.Add(new Language() {Id = 3101, Name = "Zulu", NameShort = "zul", NameOriginal = "Isizulu", ISO639_3 = "zul", ISO639_1 = "zu"}); 
      languages.Add(new Language() {Id = 3109, Name = "Tamil", NameShort = "tam", NameOriginal = "தமிழ்", ISO639_3 = "tam", ISO639_1 = "ta"}); 
      // All Spanish variants share "spa" and "es", which resolve to the plain Spanish entry
      // (3039). Each variant is addressed only by its own short code, here "mex". The French,
      // English, German, Italian, Greek, Dutch and Chinese variants below follow the same pattern.
      languages.Add(new Language() {Id = 3112, Name = "Spanish (Mexico)", NameShort = "mex", NameOriginal = "Español (Mexico)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3113, Name = "Spanish (Colombia)", NameShort = "col", NameOriginal = "Español (Colombia)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3114, Name = "Spanish (Ecuador)", NameShort = "ecu", NameOriginal = "Español (Ecuador)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3115, Name = "Spanish (Peru)", NameShort = "per", NameOriginal = "Español (Peru)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 2842, Name = "Afrikaans", NameShort = "afr", NameOriginal = "Afrikaans", ISO639_3 = "afr", ISO639_1 = "af"}); 
      languages.Add(new Language() {Id = 2843, Name = "Akan", NameShort = "aka", NameOriginal = "Akan", ISO639_3 = "aka", ISO639_1 = "ak"}); 
      languages.Add(new Language() {Id = 2845, Name = "Albanian", NameShort = "alb", NameOriginal = "Shqip", ISO639_3 = "", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2848, Name = "Aramaic", NameShort = "arc", NameOriginal = "Aramaic", ISO639_3 = "arc", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2849, Name = "Armenian", NameShort = "arm", NameOriginal = "Haykakan", ISO639_3 = "aen", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2852, Name = "Azerbaijani", NameShort = "aze", NameOriginal = "Azerbaijani", ISO639_3 = "aze", ISO639_1 = "az"}); 
      languages.Add(new Language() {Id = 2859, Name = "Basque", NameShort = "baq", NameOriginal = "Basque", ISO639_3 = "baq", ISO639_1 = "eu"}); 
      languages.Add(new Language() {Id = 2860, Name = "Bangla", NameShort = "ben", NameOriginal = "Bangla", ISO639_3 = "ben", ISO639_1 = "bn"}); 
      languages.Add(new Language() {Id = 2861, Name = "Berber", NameShort = "ber", NameOriginal = "Berber", ISO639_3 = "ber", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2862, Name = "Breton", NameShort = "bre", NameOriginal = "Brezhoneg", ISO639_3 = "bre", ISO639_1 = "br"}); 
      languages.Add(new Language() {Id = 2863, Name = "Bulgarian", NameShort = "bul", NameOriginal = "български", ISO639_3 = "bul", ISO639_1 = "bg"}); 
      languages.Add(new Language() {Id = 2867, Name = "Galibi Carid", NameShort = "car", NameOriginal = "Carib", ISO639_3 = "car", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2868, Name = "Catalan", NameShort = "cat", NameOriginal = "Català", ISO639_3 = "cat", ISO639_1 = "ca"}); 
      languages.Add(new Language() {Id = 2870, Name = "Cebuano", NameShort = "ceb", NameOriginal = "Cebuano", ISO639_3 = "ceb", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2871, Name = "Irish", NameShort = "cel", NameOriginal = "Gaeilge", ISO639_3 = "gle", ISO639_1 = "ga"}); 
      languages.Add(new Language() {Id = 3091, Name = "Somali", NameShort = "som", NameOriginal = "Somali", ISO639_3 = "som", ISO639_1 = "so"}); 
      languages.Add(new Language() {Id = 2873, Name = "Chamorro", NameShort = "cha", NameOriginal = "Chamorro", ISO639_3 = "cha", ISO639_1 = "ch"}); 
      languages.Add(new Language() {Id = 2881, Name = "Cornish", NameShort = "cor", NameOriginal = "Cornish", ISO639_3 = "cor", ISO639_1 = "kw"}); 
      languages.Add(new Language() {Id = 2883, Name = "Cree", NameShort = "cre", NameOriginal = "Cree", ISO639_3 = "cre", ISO639_1 = "cr"}); 
      languages.Add(new Language() {Id = 2884, Name = "Creek", NameShort = "mus", NameOriginal = "Mvskoke", ISO639_3 = "", ISO639_1 = ""}); 
      // Croatian's short code is the two-letter "hr", the same as its ISO 639-1 code. The first
      // branch of GetLanguageId answers it before the two-letter index is consulted.
      languages.Add(new Language() {Id = 2885, Name = "Croatian", NameShort = "hr", NameOriginal = "Hrvatski", ISO639_3 = "hrv", ISO639_1 = "hr"}); 
      languages.Add(new Language() {Id = 2886, Name = "Czech", NameShort = "cze", NameOriginal = "Česky", ISO639_3 = "ces", ISO639_1 = "cs"}); 
      languages.Add(new Language() {Id = 2887, Name = "Danish", NameShort = "dan", NameOriginal = "Dansk", ISO639_3 = "dan", ISO639_1 = "da"});
      languages.Add(new Language() { Id = 2896, Name = "Egyptian Arabic", NameShort = "egy", NameOriginal = "Egyptian", ISO639_3 = "arz", ISO639_1 = "" });
      languages.Add(new Language() {Id = 2900, Name = "English (US)", NameShort = "usa", NameOriginal = "English (US)", ISO639_3 = "eng", ISO639_1 = "en"}); 
      languages.Add(new Language() {Id = 2902, Name = "Esperanto", NameShort = "epo", NameOriginal = "Esperanto", ISO639_3 = "epo", ISO639_1 = "eo"}); 
      languages.Add(new Language() {Id = 2903, Name = "Estonian", NameShort = "est", NameOriginal = "Eesti", ISO639_3 = "est", ISO639_1 = "et"}); 
      languages.Add(new Language() {Id = 2907, Name = "Fante", NameShort = "fat", NameOriginal = "Fanti", ISO639_3 = "", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3092, Name = "Arabic", NameShort = "ara", NameOriginal = "Arabic", ISO639_3 = "ara", ISO639_1 = "ar"}); 
      languages.Add(new Language() {Id = 2910, Name = "Finnish", NameShort = "suo", NameOriginal = "Suomi", ISO639_3 = "fin", ISO639_1 = "fi"}); 
      languages.Add(new Language() {Id = 2912, Name = "French", NameShort = "fra", NameOriginal = "Français", ISO639_3 = "fra", ISO639_1 = "fr"}); 
      languages.Add(new Language() {Id = 2917, Name = "Gayo", NameShort = "gay", NameOriginal = "Gayo", ISO639_3 = "gay", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2921, Name = "Gondi", NameShort = "gon", NameOriginal = "Gondi", ISO639_3 = "gon", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2923, Name = "Greek", NameShort = "gre", NameOriginal = "Ελληνικά", ISO639_3 = "ell", ISO639_1 = "el"}); 
      languages.Add(new Language() {Id = 2925, Name = "Guarani", NameShort = "grn", NameOriginal = "Guarani", ISO639_3 = "grn", ISO639_1 = "gn"}); 
      languages.Add(new Language() {Id = 2929, Name = "Hawaiian", NameShort = "haw", NameOriginal = "Hawaiian", ISO639_3 = "haw", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2930, Name = "Hebrew", NameShort = "heb", NameOriginal = "Hebrew", ISO639_3 = "heb", ISO639_1 = "he"}); 
      languages.Add(new Language() {Id = 2936, Name = "Hungarian", NameShort = "hun", NameOriginal = "Magyar", ISO639_3 = "hun", ISO639_1 = "hu"}); 
      languages.Add(new Language() {Id = 2939, Name = "Indonesian", NameShort = "ind", NameOriginal = "Bahasa Indonesia", ISO639_3 = "ind", ISO639_1 = "id"}); 
      languages.Add(new Language() {Id = 2941, Name = "Inupiaq", NameShort = "ipk", NameOriginal = "Inupiak", ISO639_3 = "ipk", ISO639_1 = "ik"}); 
      languages.Add(new Language() {Id = 2944, Name = "Italian", NameShort = "ita", NameOriginal = "Italiano", ISO639_3 = "ita", ISO639_1 = "it"});
      languages.Add(new Language() { Id = 2946, Name = "Japanese", NameShort = "jpn", NameOriginal = "日本語", ISO639_3 = "jpn", ISO639_1 = "ja" });
      languages.Add(new Language() {Id = 2947, Name = "Kabyle", NameShort = "kab", NameOriginal = "Kabyle", ISO639_3 = "kab", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2950, Name = "Kara-Kalpak", NameShort = "kaa", NameOriginal = "Kara-Kalpak", ISO639_3 = "kaa", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2954, Name = "Kongo", NameShort = "kon", NameOriginal = "Kongo", ISO639_3 = "kon", ISO639_1 = "kg"}); 
      languages.Add(new Language() {Id = 2957, Name = "Kurdish", NameShort = "kur", NameOriginal = "Kurdish", ISO639_3 = "kur", ISO639_1 = "ku"}); 
      languages.Add(new Language() {Id = 2960, Name = "Latvian", NameShort = "lat", NameOriginal = "Latviešu", ISO639_3 = "lav", ISO639_1 = "lv"}); 
      languages.Add(new Language() {Id = 2963, Name = "Lithuanian", NameShort = "lit", NameOriginal = "Lietuviškai", ISO639_3 = "lit", ISO639_1 = "lt"}); 
      languages.Add(new Language() {Id = 2968, Name = "Madurese", NameShort = "mad", NameOriginal = "Madurese", ISO639_3 = "mad", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 2969, Name = "Malagasy", NameShort = "mlg", NameOriginal = "Malagasy", ISO639_3 = "mlg", ISO639_1 = "mg"}); 
      languages.Add(new Language() {Id = 2971, Name = "Maltese", NameShort = "mlt", NameOriginal = "Maltese", ISO639_3 = "mlt", ISO639_1 = "mt"}); 
      languages.Add(new Language() {Id = 2974, Name = "Maori", NameShort = "mao", NameOriginal = "Maori", ISO639_3 = "mri", ISO639_1 = "mi"}); 
      languages.Add(new Language() {Id = 2981, Name = "Mongolian", NameShort = "mon", NameOriginal = "Mongolian", ISO639_3 = "mon", ISO639_1 = "mn"}); 
      languages.Add(new Language() {Id = 2989, Name = "Norwegian (Bokmål)", NameShort = "nor", NameOriginal = "Norsk (Bokmål)", ISO639_3 = "nob", ISO639_1 = "nb"}); 
      languages.Add(new Language() {Id = 2990, Name = "Norwegian (Nynorsk)", NameShort = "non", NameOriginal = "Norsk (Nynorsk)", ISO639_3 = "nno", ISO639_1 = "nn"}); 
      languages.Add(new Language() {Id = 2999, Name = "Pangasinan", NameShort = "pag", NameOriginal = "Pangasinan", ISO639_3 = "pag", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3002, Name = "Persian", NameShort = "fas", NameOriginal = "Farsi", ISO639_3 = "fas", ISO639_1 = "fa"}); 
      languages.Add(new Language() {Id = 3006, Name = "Portuguese", NameShort = "por", NameOriginal = "Português", ISO639_3 = "por", ISO639_1 = "pt"}); 
      languages.Add(new Language() {Id = 3012, Name = "Romanian", NameShort = "ron", NameOriginal = "Românǎ", ISO639_3 = "ron", ISO639_1 = "ro"}); 
      languages.Add(new Language() {Id = 3013, Name = "Romani", NameShort = "rom", NameOriginal = "Romani", ISO639_3 = "rom", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3014, Name = "Russian", NameShort = "rus", NameOriginal = "русский", ISO639_3 = "rus", ISO639_1 = "ru"}); 
      languages.Add(new Language() {Id = 3015, Name = "Sami", NameShort = "sam", NameOriginal = "Sámi", ISO639_3 = "sme", ISO639_1 = "se"}); 
      // Samoan lists "som" as its three-letter code, which is also Somali's code and Somali's
      // short code. "Samoan" sorts before "Somali", so ISO639_3["som"] holds Samoan (3016), yet
      // GetLanguageId("som") returns Somali (3091) because short codes are checked first.
      languages.Add(new Language() {Id = 3016, Name = "Samoan", NameShort = "smo", NameOriginal = "Samoan", ISO639_3 = "som", ISO639_1 = "sm"}); 
      languages.Add(new Language() {Id = 3020, Name = "Sardinian", NameShort = "srd", NameOriginal = "Sardinian", ISO639_3 = "srd", ISO639_1 = "sc"}); 
      // Sindhi and Sinhala both list "sin". "Sindhi" sorts first ("d" before "h"), so it holds the
      // three-letter key, while "sin" as a short code belongs to Sinhala. GetLanguageId("sin")
      // therefore returns 3119, not 3029.
      languages.Add(new Language() {Id = 3029, Name = "Sindhi", NameShort = "snd", NameOriginal = "Sindhi", ISO639_3 = "sin", ISO639_1 = "sd"}); 
      languages.Add(new Language() {Id = 3033, Name = "Slovac", NameShort = "slk", NameOriginal = "Slovensky", ISO639_3 = "slk", ISO639_1 = "sk"}); 
      languages.Add(new Language() {Id = 3034, Name = "Slovenian", NameShort = "slv", NameOriginal = "Slovensko", ISO639_3 = "slv", ISO639_1 = "sl"}); 
      languages.Add(new Language() {Id = 3038, Name = "Sorbian", NameShort = "wen", NameOriginal = "Sorbian", ISO639_3 = "hsb", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3043, Name = "Swahili", NameShort = "swa", NameOriginal = "Swahili", ISO639_3 = "swa", ISO639_1 = "sw"}); 
      languages.Add(new Language() {Id = 3044, Name = "Swazi", NameShort = "ssw", NameOriginal = "Swazi", ISO639_3 = "", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3045, Name = "Swedish", NameShort = "swe", NameOriginal = "Svenska", ISO639_3 = "swe", ISO639_1 = "sv"}); 
      languages.Add(new Language() {Id = 3046, Name = "Syriac", NameShort = "syr", NameOriginal = "Syriac", ISO639_3 = "syr", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3055, Name = "Tongan", NameShort = "ton", NameOriginal = "Tonga", ISO639_3 = "", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3058, Name = "Turkish", NameShort = "tur", NameOriginal = "Türkçe", ISO639_3 = "tur", ISO639_1 = "tr"}); 
      languages.Add(new Language() {Id = 3063, Name = "Ukrainian", NameShort = "ukr", NameOriginal = "Ukrainian", ISO639_3 = "ukr", ISO639_1 = "uk"}); 
      languages.Add(new Language() {Id = 3064, Name = "Umbundu", NameShort = "umb", NameOriginal = "Umbundu", ISO639_3 = "umb", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3068, Name = "Venda", NameShort = "ven", NameOriginal = "Venda", ISO639_3 = "ven", ISO639_1 = "ve"});
      languages.Add(new Language() { Id = 3075, Name = "Welsh", NameShort = "cym", NameOriginal = "Cymraeg", ISO639_3 = "cym", ISO639_1 = "cy" });
      languages.Add(new Language() {Id = 3078, Name = "Yiddish", NameShort = "yid", NameOriginal = "Yidish", ISO639_3 = "yid", ISO639_1 = "yi"}); 
      languages.Add(new Language() {Id = 3079, Name = "Urdu", NameShort = "urd", NameOriginal = "اردو زبان", ISO639_3 = "urd", ISO639_1 = "ur"}); 
      languages.Add(new Language() {Id = 3082, Name = "French (Belgian)", NameShort = "bfr", NameOriginal = "Français (Belgique)", ISO639_3 = "fra", ISO639_1 = "fr"}); 
      languages.Add(new Language() {Id = 3083, Name = "Dutch (Belgian)", NameShort = "bfl", NameOriginal = "Nederlands (België)", ISO639_3 = "nld", ISO639_1 = "nl"}); 
      languages.Add(new Language() {Id = 3085, Name = "French (Switzerland)", NameShort = "fsw", NameOriginal = "Français (Suisse)", ISO639_3 = "fra", ISO639_1 = "fr"}); 
      // This entry's three-letter code equals its short code, and its two-letter code is empty, so
      // it is absent from the ISO639_1 index.
      languages.Add(new Language() {Id = 3086, Name = "German (Switzerland)", NameShort = "gsw", NameOriginal = "Deutsch (Schweiz)", ISO639_3 = "gsw", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3087, Name = "Italian (Switzerland)", NameShort = "isw", NameOriginal = "Italiano (Svizzera)", ISO639_3 = "ita", ISO639_1 = "it"}); 
      languages.Add(new Language() {Id = 3088, Name = "French (Canada)", NameShort = "fca", NameOriginal = "Français (Canada)", ISO639_3 = "fra", ISO639_1 = "fr"}); 
      languages.Add(new Language() {Id = 3089, Name = "English (Canada)", NameShort = "eca", NameOriginal = "English (Canada)", ISO639_3 = "eng", ISO639_1 = "en"}); 
      languages.Add(new Language() {Id = 3080, Name = "Chinese (Simplified)", NameShort = "chs", NameOriginal = "中文（简体）(chs-sim)", ISO639_3 = "zho", ISO639_1 = "zh"}); 
      languages.Add(new Language() {Id = 3090, Name = "West Frisian", NameShort = "fry", NameOriginal = "Frysk", ISO639_3 = "fry", ISO639_1 = "fy"}); 
      languages.Add(new Language() {Id = 3108, Name = "Punjabi (Shahmukhi script)", NameShort = "sha", NameOriginal = "شاہ مُکھی پنجابی", ISO639_3 = "", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3111, Name = "Nepali", NameShort = "nep", NameOriginal = "नेपाली", ISO639_3 = "nep", ISO639_1 = "ne"}); 
      languages.Add(new Language() {Id = 3093, Name = "German (Austria)", NameShort = "gat", NameOriginal = "Deutsch (Österreich)", ISO639_3 = "deu", ISO639_1 = "de"}); 
      languages.Add(new Language() {Id = 3094, Name = "Vietnamese", NameShort = "vie", NameOriginal = "Tiếng Việt", ISO639_3 = "vie", ISO639_1 = "vi"}); 
      languages.Add(new Language() {Id = 3095, Name = "Thai", NameShort = "tha", NameOriginal = "ภาษาไทย", ISO639_3 = "tha", ISO639_1 = "th"}); 
      languages.Add(new Language() {Id = 3096, Name = "Korean", NameShort = "kor", NameOriginal = "한국어", ISO639_3 = "kor", ISO639_1 = "ko"}); 
      languages.Add(new Language() {Id = 3097, Name = "Chinese (Taïwan)", NameShort = "cht", NameOriginal = "中文（繁體）", ISO639_3 = "zho", ISO639_1 = "zh"}); 
      languages.Add(new Language() {Id = 3098, Name = "Khmer", NameShort = "khm", NameOriginal = "Khmer", ISO639_3 = "khm", ISO639_1 = "km"}); 
      // This entry's short code "zho" is also the three-letter code of all three Chinese entries.
      // GetLanguageId("zho") returns this entry (3102) through the short-code index, while
      // ISO639_3["zho"] holds Chinese (Simplified) (3080) because it sorts first. "zh" also
      // resolves to 3080.
      languages.Add(new Language() {Id = 3102, Name = "Chinese (Traditional)", NameShort = "zho", NameOriginal = "中文（繁體）(chi-trad)", ISO639_3 = "zho", ISO639_1 = "zh"}); 
      languages.Add(new Language() {Id = 3110, Name = "Spanish (Chile)", NameShort = "chl", NameOriginal = "Español (Chile)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3119, Name = "Sinhala", NameShort = "sin", NameOriginal = "සිංහල (ශ්\u200Dරී ලංකා)", ISO639_3 = "sin", ISO639_1 = "si"}); 
      languages.Add(new Language() {Id = 3118, Name = "Georgian", NameShort = "kat", NameOriginal = "ქართული (საქართველო)", ISO639_3 = "kat", ISO639_1 = "ka"}); 
      languages.Add(new Language() {Id = 3121, Name = "Filipino", NameShort = "fil", NameOriginal = "Filipino", ISO639_3 = "fil", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3122, Name = "Spanish (Argentine)", NameShort = "arg", NameOriginal = "Español (Argentina)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3123, Name = "Spanish (Costa Rica)", NameShort = "cri", NameOriginal = "Español (Costa Rica)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3124, Name = "Spanish (Cuba)", NameShort = "cuw", NameOriginal = "Español (Cuba)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3125, Name = "Spanish (Dominican Republic)", NameShort = "dom", NameOriginal = "Español (República Dominicana)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3126, Name = "Spanish (El Salvador)", NameShort = "els", NameOriginal = "Español (El Salvador)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3127, Name = "Spanish (Guatemala)", NameShort = "gtm", NameOriginal = "Español (Guatemala)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3128, Name = "Spanish (Honduras)", NameShort = "hnd", NameOriginal = "Español (Honduras)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3129, Name = "Spanish (Nicaragua)", NameShort = "nic", NameOriginal = "Español (Nicaragua)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3130, Name = "Spanish (Panama)", NameShort = "pan", NameOriginal = "Español (Panamá)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3131, Name = "Spanish (Uruguay)", NameShort = "ury", NameOriginal = "Español (Uruguay)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3132, Name = "Spanish (Venezuela)", NameShort = "vez", NameOriginal = "Español (Venezuela)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3133, Name = "Spanish (Bolivia)", NameShort = "bol", NameOriginal = "Español (Bolivia)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3134, Name = "Spanish (Paraguay)", NameShort = "pry", NameOriginal = "Español (Paraguay)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3135, Name = "Spanish (Puerto Rico)", NameShort = "pri", NameOriginal = "Español (Puerto Rico)", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3136, Name = "English (Australia)", NameShort = "aus", NameOriginal = "English (Australia)", ISO639_3 = "eng", ISO639_1 = "en"}); 
      languages.Add(new Language() {Id = 3137, Name = "English (New Zealand)", NameShort = "nzl", NameOriginal = "English (New Zealand)", ISO639_3 = "eng", ISO639_1 = "en"}); 
      languages.Add(new Language() {Id = 3120, Name = "Greek (Cyprus)", NameShort = "cyp", NameOriginal = "Κυπριακή διάλεκτος", ISO639_3 = "ell", ISO639_1 = "el"}); 
      languages.Add(new Language() {Id = 3138, Name = "Uzbek", NameShort = "uzb", NameOriginal = "Oʻzbekcha", ISO639_3 = "", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3139, Name = "Tajiki", NameShort = "tgk", NameOriginal = "тоҷикӣ", ISO639_3 = "", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3140, Name = "Kazakh", NameShort = "kaz", NameOriginal = "қазақ тілі", ISO639_3 = "", ISO639_1 = ""}); 
      languages.Add(new Language() {Id = 3141, Name = "Greenlandic", NameShort = "kal", NameOriginal = "Kalaallisut", ISO639_3 = "kal", ISO639_1 = "kl"}); 
      languages.Add(new Language() {Id = 3142, Name = "Sami, Northern", NameShort = "sme", NameOriginal = "Davvisámegiella", ISO639_3 = "sme", ISO639_1 = "se"}); 
      languages.Add(new Language() {Id = 3143, Name = "Sami, Lule", NameShort = "smj", NameOriginal = "Julevsámegiella", ISO639_3 = "smj", ISO639_1 = "se"}); 
      languages.Add(new Language() {Id = 3144, Name = "Sami, Southern", NameShort = "sma", NameOriginal = "Åarjelh-saemien giele", ISO639_3 = "sma", ISO639_1 = "se"}); 
      languages.Add(new Language() {Id = 2850, Name = "Avar", NameShort = "ava", NameOriginal = "Avaric", ISO639_3 = "ava", ISO639_1 = "av"});
      languages.Add(new Language() { Id = 2864, Name = "Buriat", NameShort = "bua", NameOriginal = "Buriat", ISO639_3 = "bua", ISO639_1 = "" });
      languages.Add(new Language() {Id = 2882, Name = "Corsican", NameShort = "cos", NameOriginal = "Corsican", ISO639_3 = "cos", ISO639_1 = "co"}); 
      // English and its regional variants all carry "eng" and "en". Both resolve to this entry
      // (2899), since "English" sorts before every variant, and "eng" also matches this entry's
      // short code.
      languages.Add(new Language() {Id = 2899, Name = "English", NameShort = "eng", NameOriginal = "English", ISO639_3 = "eng", ISO639_1 = "en"}); 
      languages.Add(new Language() {Id = 2920, Name = "German", NameShort = "ger", NameOriginal = "Deutsch", ISO639_3 = "deu", ISO639_1 = "de"}); 
      languages.Add(new Language() {Id = 2937, Name = "Icelandic", NameShort = "isl", NameOriginal = "Icelandic", ISO639_3 = "isl", ISO639_1 = "is"}); 
      languages.Add(new Language() {Id = 2967, Name = "Macedonian", NameShort = "mac", NameOriginal = "македонски", ISO639_3 = "mkd", ISO639_1 = "mk"}); 
      languages.Add(new Language() {Id = 3004, Name = "Polish", NameShort = "pol", NameOriginal = "Polski", ISO639_3 = "pol", ISO639_1 = "pl"}); 
      // An empty NameOriginal has no effect on indexing. Init reads only Name, for ordering, and
      // the three code fields.
      languages.Add(new Language() {Id = 3031, Name = "Slavic", NameShort = "sla", NameOriginal = "", ISO639_3 = "chu", ISO639_1 = "cu"}); 
      languages.Add(new Language() {Id = 3039, Name = "Spanish", NameShort = "esp", NameOriginal = "Castellano", ISO639_3 = "spa", ISO639_1 = "es"}); 
      languages.Add(new Language() {Id = 3073, Name = "Waray", NameShort = "war", NameOriginal = "Waray", ISO639_3 = "war", ISO639_1 = ""});
      languages.Add(new Language() { Id = 2893, Name = "Dutch", NameShort = "ned", NameOriginal = "Nederlands", ISO639_3 = "nld", ISO639_1 = "nl" });
      languages.Add(new Language() {Id = 3023, Name = "Serbian", NameShort = "sr", NameOriginal = "Srpski", ISO639_3 = "srs", ISO639_1 = "sr"}); 
      languages.Add(new Language() {Id = 3145, Name = "Faroese", NameShort = "fao", NameOriginal = "Føroyskt", ISO639_3 = "fao", ISO639_1 = "fo"}); 
      languages.Add(new Language() {Id = 3146, Name = "Burmese", NameShort = "mya", NameOriginal = "မြန်မာစာ", ISO639_3 = "mya", ISO639_1 = "my"}); 
      languages.Add(new Language() {Id = 3147, Name = "Malaysian Bahasa", NameShort = "msa", NameOriginal = "بهاس ملايو", ISO639_3 = "msa", ISO639_1 = "ms"}); 
      languages.Add(new Language() {Id = 3148, Name = "Montenegrin", NameShort = "mne", NameOriginal = "црногорски", ISO639_3 = "mne", ISO639_1 = "me"}); 
      languages.Add(new Language() {Id = 3149, Name = "English (Ireland)", NameShort = "irl", NameOriginal = "English (Ireland)", ISO639_3 = "eng", ISO639_1 = "en"}); 
      // Each dictionary uses the default case-sensitive comparer. That is why keys are lower-cased
      // when added and why lookups need lower-case input.
      this.ISO639_3 = new Dictionary<string, Language>();
      this.ISO639_1 = new Dictionary<string, Language>();
      this.NameShort = new Dictionary<string, Language>();
      // OrderBy compares Name with the default string comparer, which follows the current culture.
      // This order decides which entry claims a shared code, so renaming an entry can hand a
      // shared code to another entry. For example, "German" sorts before "German (Austria)", so it
      // claims "deu" and "de" (2920).
      foreach (Language language in languages.OrderBy(o => o.Name).ToList())
      {
        // Each code is lower-cased before the empty check and the duplicate check. A code that is
        // already present is skipped rather than overwritten, so Add never throws on a duplicate
        // and the first entry in Name order keeps the key.
        if (!string.IsNullOrEmpty(language.ISO639_3.ToLower()) && !this.ISO639_3.ContainsKey(language.ISO639_3.ToLower()))
        {
          this.ISO639_3.Add(language.ISO639_3.ToLower(), language);
        }

        // Several unrelated entries share a two-letter code. "se" is listed for "Sami" and for the
        // Northern, Lule and Southern variants. Only the entry whose Name sorts first is reachable
        // through that code; the others are reachable only through their short codes.
        if (!string.IsNullOrEmpty(language.ISO639_1.ToLower()) && !this.ISO639_1.ContainsKey(language.ISO639_1.ToLower()))
        {
          this.ISO639_1.Add(language.ISO639_1.ToLower(), language);
        }

        // Because every entry has a unique short code, each of these checks passes and every entry
        // lands in this index. An entry added later with a short code already in use would be
        // silently unreachable by that code.
        if (!string.IsNullOrEmpty(language.NameShort.ToLower()) && !this.NameShort.ContainsKey(language.NameShort.ToLower()))
        {
          this.NameShort.Add(language.NameShort.ToLower(), language);
        }
      }
    }

    #endregion (Methods)
  }
}
