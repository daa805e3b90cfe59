/*
 * Row shape for category search results: ID, parent ID (null for roots), name, overall order,
 * status, active flag.
 */
namespace Portfolio.Entities
{
    public class ArtcileCategoriesGridV
    {
        public int ArticleCategoryID { get; set; }
        public int? ArticleCategoryIDID { get; set; }
        public string Name { get; set; }
        public int SeqAllCategory { get; set; }
        public int Status { get; set; }
        public bool ActiveFlag { get; set; }
    }
}
