CREATE TABLE ArticleCategoryT (ArticleCategoryID INTEGER PRIMARY KEY AUTOINCREMENT, ArticleCategoryIDID INT REFERENCES ArticleCategoryT,
    Name NVARCHAR, SeqCategory INT NOT NULL, SeqAllCategory INT NOT NULL, Status INT NOT NULL, ActiveFlag BIT NOT NULL);
CREATE TABLE ArticleT (ArticleID INTEGER PRIMARY KEY AUTOINCREMENT, ArticleCategoryID INT NOT NULL REFERENCES ArticleCategoryT,
    Title NVARCHAR, Status INT NOT NULL, ActiveFlag BIT NOT NULL);
CREATE TABLE MenuItemT (MenuItemID INTEGER PRIMARY KEY AUTOINCREMENT, ArticleID INT NOT NULL REFERENCES ArticleT, ActiveFlag BIT NOT NULL);

CREATE VIEW ArtilcesGridV AS SELECT ArticleID, ArticleCategoryID, Title, Status, ActiveFlag FROM ArticleT;
CREATE VIEW ArtcileCategoriesGridV AS SELECT ArticleCategoryID, ArticleCategoryIDID, Name, SeqAllCategory, Status, ActiveFlag FROM ArticleCategoryT;
CREATE VIEW ArticleCategoriesDDLFormV AS SELECT ArticleCategoryID, SeqAllCategory FROM ArticleCategoryT;
CREATE VIEW ArticleCategoriesDDLSearchV AS SELECT ArticleCategoryID, SeqAllCategory FROM ArticleCategoryT;
CREATE VIEW CategoriesDropDownListV AS SELECT ArticleCategoryID FROM ArticleCategoryT WHERE ActiveFlag = 1;
CREATE VIEW MenuTopView AS SELECT MenuItemID FROM MenuItemT WHERE ActiveFlag = 1;
CREATE VIEW MenuTopArticleV AS SELECT MenuItemID, ArticleID FROM MenuItemT;
