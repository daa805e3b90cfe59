/*
 * Drop-down row returned for categories, carrying only the category ID.
 */
namespace Portfolio.Entities
{
    public class CategoriesDropDownListV
    {
        public int ArticleCategoryID { get; set; }
    }
}
