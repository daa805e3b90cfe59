/*
 * Console demo that creates the SQLite database from Portfolio.sql on first run and then uses the
 * repositories to add a root category, a child category under it, an article in the child and a
 * top-menu item for that article. Only the schema step depends on whether the file existed, so
 * every run adds these rows again. It then prints the article search, the category search and each
 * active menu item with the article it points to. The raw connection targets the database named by
 * the Portfolio3Entities connection string.
 */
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
            // Unwraps the EF entity connection string to get the inner SQLite provider string used
            // by the raw connection.
            string database = new EntityConnectionStringBuilder(ConfigurationManager.ConnectionStrings["Portfolio3Entities"].ConnectionString).ProviderConnectionString;
            // Checked before Open, because opening a SQLite connection in the default mode creates
            // an empty file, after which the file would always exist.
            bool missing = !File.Exists(new SqliteConnectionStringBuilder(database).DataSource);
            using (var connection = new SqliteConnection(database))
            using (var operations = new ArticleCategoryOperRepository())
            using (var categories = new ArticleCategoriesRepository())
            using (var articles = new ArticlesRepository())
            using (var menu = new MenuRepository(new Portfolio3Entities()))
            {
                connection.Open();
                if (missing)
                {
                    // The schema script runs only for a new file, and the whole script goes in as
                    // one command.
                    new SqliteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Portfolio.sql")), connection).ExecuteNonQuery();
                }
                int seqAll = categories.GetCountSeqAllArticleCategory();
                // Root order is one past the largest root order, and overall order is one past the
                // category count, so with 10 categories stored the root gets 11 and the child 12.
                int rootID = operations.InsertArticleCategory(new ArticleCategoryT { Name = "Projects", SeqCategory = categories.GetMaxSeqArticleCategoriesByIDIDCategory(null) + 1, SeqAllCategory = seqAll + 1, Status = 1, ActiveFlag = true });
                int childID = operations.InsertArticleCategory(new ArticleCategoryT { ArticleCategoryIDID = rootID, Name = "Web sites", SeqCategory = 1, SeqAllCategory = seqAll + 2, Status = 1, ActiveFlag = true });
                int articleID = articles.InsertArticle(new ArticleT { ArticleCategoryID = childID, Title = "A portfolio web site", Status = 1, ActiveFlag = true });
                // The menu row goes in through the raw connection, with the new article ID written
                // straight into the SQL text.
                new SqliteCommand("INSERT INTO MenuItemT (ArticleID, ActiveFlag) VALUES (" + articleID + ", 1)", connection).ExecuteNonQuery();

                // Null parent and status leave those filters off, and true keeps only active
                // articles.
                foreach (ArtilcesGridV article in articles.GetArticleBySearch("portfolio", null, null, true))
                {
                    Console.WriteLine("Article {0}: {1} (category {2})", article.ArticleID, article.Title, article.ArticleCategoryID);
                }
                foreach (ArtcileCategoriesGridV category in categories.GetArticleCategoriesBySearch("", null, null, null))
                {
                    Console.WriteLine("Category {0}: {1} (parent {2})", category.ArticleCategoryID, category.Name, category.ArticleCategoryIDID);
                }
                foreach (MenuTopView item in menu.GetMenuItemsByActiveFlag())
                {
                    Console.WriteLine("Menu item {0}: article {1}", item.MenuItemID, menu.GetArticleByMenuItem(item.MenuItemID).ArticleID);
                }
            }
        }
    }
}
