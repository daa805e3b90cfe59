/*
 * Row shape for article search results, with the same columns as the stored article.
 */
namespace Portfolio.Entities
{
    public class ArtilcesGridV
    {
        public int ArticleID { get; set; }
        public int ArticleCategoryID { get; set; }
        public string Title { get; set; }
        public int Status { get; set; }
        public bool ActiveFlag { get; set; }
    }
}
