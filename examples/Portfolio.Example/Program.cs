using System;
using System.Configuration;
using System.Data.Entity.Core.EntityClient;
using System.IO;
using Microsoft.Data.Sqlite;
using Portfolio.Entities;
using Portfolio.Repository.ArticleCategories;
using Portfolio.Repository.Articles;
using Portfolio.Repository.Menu;

namespace Portfolio.Example
{
    public class Program
    {
        public static void Main()
        {
            string database = new EntityConnectionStringBuilder(ConfigurationManager.ConnectionStrings["Portfolio3Entities"].ConnectionString).ProviderConnectionString;
            bool missing = !File.Exists(new SqliteConnectionStringBuilder(database).DataSource);
            using (var connection = new SqliteConnection(database))
            {
                connection.Open();
                if (missing)
                {
                    new SqliteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Portfolio.sql")), connection).ExecuteNonQuery();
                }

                int rootID, childID, articleID;
                using (var categories = new ArticleCategoriesRepository())
                using (var operations = new ArticleCategoryOperRepository())
                {
                    rootID = operations.InsertArticleCategory(new ArticleCategoryT { Name = "Projects", SeqCategory = categories.GetMaxSeqArticleCategoriesByIDIDCategory(null) + 1, SeqAllCategory = categories.GetCountSeqAllArticleCategory() + 1, Status = 1, ActiveFlag = true });
                    childID = operations.InsertArticleCategory(new ArticleCategoryT { ArticleCategoryIDID = rootID, Name = "Web sites", SeqCategory = 1, SeqAllCategory = categories.GetCountSeqAllArticleCategory() + 1, Status = 1, ActiveFlag = true });
                }
                using (var articles = new ArticlesRepository())
                {
                    articleID = articles.InsertArticle(new ArticleT { ArticleCategoryID = childID, Title = "A portfolio web site", Status = 1, ActiveFlag = true });
                }
                new SqliteCommand("INSERT INTO MenuItemT (ArticleID, ActiveFlag) VALUES (" + articleID + ", 1)", connection).ExecuteNonQuery();
            }

            using (var articles = new ArticlesRepository())
            using (var categories = new ArticleCategoriesRepository())
            using (var menu = new MenuRepository(new Portfolio3Entities()))
            {
                foreach (ArtilcesGridV article in articles.GetArticleBySearch("portfolio", null, null, true))
                {
                    Console.WriteLine("Article {0}: {1} (category {2})", article.ArticleID, article.Title, article.ArticleCategoryID);
                }
                foreach (ArtcileCategoriesGridV category in categories.GetArticleCategoriesBySearch("", null, null, null))
                {
                    Console.WriteLine("Category {0}: {1} (parent {2}, order {3})", category.ArticleCategoryID, category.Name, category.ArticleCategoryIDID, category.SeqAllCategory);
                }
                foreach (MenuTopView item in menu.GetMenuItemsByActiveFlag())
                {
                    Console.WriteLine("Menu item {0}: article {1}", item.MenuItemID, menu.GetArticleByMenuItem(item.MenuItemID).ArticleID);
                }
            }
        }
    }
}
