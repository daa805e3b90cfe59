/*
 * Writes ArticleCategoryT rows by handing each entity straight to the inherited Add, Update or
 * Delete. Insert and update pass back the int those base methods return.
 */
using Portfolio.Repository.Common;
using Portfolio.Entities;

namespace Portfolio.Repository.ArticleCategories
{
    public class ArticleCategoryOperRepository : GenericRepository
    {
        public ArticleCategoryOperRepository()
        {
        }

        public int InsertArticleCategory(ArticleCategoryT pArticleCategory)
        {
            return this.Add(pArticleCategory);
        }

        public int UpdateArticleCategory(ArticleCategoryT pArticleCategory)
        {
            return this.Update(pArticleCategory);
        }

        public void DeleteArticleCategory(ArticleCategoryT pArticleCategory)
        {
            this.Delete(pArticleCategory);
        }
    }

}
