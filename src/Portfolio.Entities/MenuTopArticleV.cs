/*
 * Pairs a top-menu item with the ID of its article.
 */
namespace Portfolio.Entities
{
    public class MenuTopArticleV
    {
        public int MenuItemID { get; set; }
        public int ArticleID { get; set; }
    }
}
