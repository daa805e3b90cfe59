/*
 * Reads and writes articles through GenericRepository. Lookups and searches go against the
 * ArtilcesGridV type, while inserts, updates and deletes work on ArticleT rows. Each write goes to
 * a generic method that calls SaveChanges itself, so every call commits at once.
 */
using Portfolio.Entities;
using Portfolio.Repository.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Core.Objects;

using System.Linq.Expressions;
using Portfolio.Repository.Interfaces;

namespace Portfolio.Repository.Articles
{
    public class ArticlesRepository : GenericRepository,IArticlesRepository
    {
        public ArticlesRepository() : base() { }
        public ArticlesRepository(ObjectContext context) : base(context) { }

        public ArtilcesGridV GetArticleByIdArticle(int articleID)
        {
            // Single throws when the ID matches no row or several rows.
            return Single<ArtilcesGridV>(a => a.ArticleID == articleID);
        }

        public List<ArticleT> GetArticlesByArticleCategoriesID(int pArticleCategoryID)
        {
            return Find<ArticleT>(a => a.ArticleCategoryID == pArticleCategoryID).ToList();
        }

        /// <summary>
        /// This uses the same filter scheme as the category search. The title always uses Contains,
        /// each nullable filter applies only when set, and the eight branches cover every
        /// combination. No sort is applied, so results keep whatever order the store returns.
        /// </summary>
        public List<ArtilcesGridV> GetArticleBySearch(string title, int? categoryID, int? status, bool? active)
        {
            if (categoryID == null && status == null && active == null)
                return Find<ArtilcesGridV>(a => a.Title.Contains(title)).ToList();
            else if (categoryID == null && status == null && active != null)
                return Find<ArtilcesGridV>(a => a.Title.Contains(title) && a.ActiveFlag == active).ToList();
            else if (categoryID == null && status != null && active == null)
                return Find<ArtilcesGridV>(a => a.Title.Contains(title) && a.Status == status).ToList();
            else if (categoryID != null && status == null && active == null)
                return Find<ArtilcesGridV>(a => a.Title.Contains(title) && a.ArticleCategoryID == categoryID).ToList();
            else if (categoryID == null && status != null && active != null)
                return Find<ArtilcesGridV>(a => a.Title.Contains(title) && a.ActiveFlag == active && a.Status == status).ToList();
            else if (categoryID != null && status == null && active != null)
                return Find<ArtilcesGridV>(a => a.Title.Contains(title) && a.ArticleCategoryID == categoryID && a.ActiveFlag == active).ToList();
            else if (categoryID != null && status != null && active == null)
                return Find<ArtilcesGridV>(a => a.Title.Contains(title) && a.ArticleCategoryID == categoryID && a.Status == status).ToList();
            else
                return Find<ArtilcesGridV>(a => a.Title.Contains(title) && a.ArticleCategoryID == categoryID && a.ActiveFlag == active && a.Status == status).ToList();
        }

        public void UpdateArticle(ArticleT Article)
        {
            // This copies the given values onto the stored article with the same key, if one
            // exists, and then saves. The key that Update returns is dropped.
            this.Update<ArticleT>(Article);
        }

        public void DeleteArticle(ArticleT article)
        {
            // The article is deleted by its key, so if no article has that key, nothing is removed
            // and no save occurs. A null argument throws ArgumentNullException.
            this.Delete<ArticleT>( article);
        }

        public int InsertArticle(ArticleT article)
        {
            // Returns the key value assigned during the save; for example, a new row given ID 42
            // returns 42.
            return this.Add<ArticleT>(article);
        }
    }
}
