/*
 * Plain data holder for a language: a numeric id, three name forms, and ISO 639-3 and 639-1 codes.
 */
namespace IntegrationUtility
{
    public class Language
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string NameShort { get; set; }
        public string NameOriginal { get; set; }
        public string ISO639_3 { get; set; }
        public string ISO639_1 { get; set; }
    }

}
