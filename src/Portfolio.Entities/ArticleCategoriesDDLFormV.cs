/*
 * Form drop-down row for a category: its ID plus overall order.
 */
namespace Portfolio.Entities
{
    public class ArticleCategoriesDDLFormV
    {
        public int ArticleCategoryID { get; set; }
        public int SeqAllCategory { get; set; }
    }
}
