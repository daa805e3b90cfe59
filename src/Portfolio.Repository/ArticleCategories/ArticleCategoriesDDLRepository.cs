/*
 * Reads category drop-down rows from two views, sorted by SeqAllCategory: one list for the form
 * and one for search. The form list can also leave out one category.
 */
using System.Collections.Generic;
using System.Linq;
using Portfolio.Repository.Common;
using Portfolio.Entities;

namespace Portfolio.Repository.ArticleCategories
{
    public class ArticleCategoriesDDLRepository:GenericRepository
    {
        public ArticleCategoriesDDLRepository() { }

        public ArticleCategoriesDDLRepository(System.Data.Entity.Core.Objects.ObjectContext context):base(context){}

        /// <summary>
        /// Keeps each row whose ArticleCategoryID differs from pArticleCategoryID. With 5, the row
        /// for category 5 drops out and the rest stay in SeqAllCategory order.
        /// </summary>
        public List<ArticleCategoriesDDLFormV> GetArticleCategoriesDDLFormByNotArticleCategoryID(int pArticleCategoryID)
        {
            return this.Find<ArticleCategoriesDDLFormV>(a => a.ArticleCategoryID != pArticleCategoryID).OrderBy(b => b.SeqAllCategory).ToList();

        }

        public List<ArticleCategoriesDDLFormV> GetArticleCategoriesDDLForm()
        {
            return this.GetAll<ArticleCategoriesDDLFormV>().OrderBy(b => b.SeqAllCategory).ToList();
        }

        public List<ArticleCategoriesDDLSearchV> GetArticleCategoriesDDLSearch()
        {
            return this.GetAll<ArticleCategoriesDDLSearchV>().OrderBy(b => b.SeqAllCategory).ToList();
        }
    }
}
