/*
 * Declares article lookup by id, a search, and insert, update and delete. The search takes a title
 * plus nullable category, status and active filters and returns ArtilcesGridV rows.
 */
using System;
using System.Collections.Generic;
using Portfolio.Entities;

namespace Portfolio.Repository.Interfaces
{
    public interface IArticlesRepository
    {
        ArtilcesGridV GetArticleByIdArticle(int articleID);
        List<ArtilcesGridV> GetArticleBySearch(string title, Nullable<int> categoryID, Nullable<int> status, Nullable<bool> active);
        void UpdateArticle(ArticleT Article);
        void DeleteArticle(ArticleT article);
        int InsertArticle(ArticleT article);
    }
}
