/*
 * Checks the shared repositories for tags, articles, users, settings and configuration, each
 * reached through GetInstance. Where they are stored, each is saved to a temporary file and read
 * back. Tags go into one shared tag repository and are not removed here, so the tagger sees every
 * tag added earlier. Article IDs and user numbers come from fresh GUIDs, so they do not collide
 * with earlier entries in these shared instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PredictiveTyper.Model;
using PredictiveTyper.Util;
using Xunit;

namespace PredictiveTyper.Tests
{
    public class RepositoryTests
    {
        [Fact]
        public void TaggerFindsInflectedNamesAndKeepsHandRemovedTagsOut()
        {
            // The third argument holds aliases; '#' separates several of them, as for the Osijek
            // tag below.
            ArticleTag city = ArticleTagFactory.CreateArticleTag("Zagreb", ArticleTag.TagType.LOCATION, "");
            ArticleTag person = ArticleTagFactory.CreateArticleTag("Ivo Horvat", ArticleTag.TagType.PERSON, "Ivica");
            ArticleTagRepository.GetInstance().AddTag(city);
            ArticleTagRepository.GetInstance().AddTag(person);

            Article article = new Article(null, Guid.NewGuid().ToString());
            article.Title = "Ivica je stigao";
            article.Text = "Sastanak je bio u Zagrebu.";
            // The title matches the person only through its alias, and the text holds only
            // "Zagrebu", an inflected form of "Zagreb".
            ArticleTagger.GetInstance().TagArticle(article);
            Assert.Contains(city, article.Tags);
            Assert.Contains(person, article.Tags);

            ArticleTagger.GetInstance().UntagArticle(article, city);
            // Tagging again must leave out the tag removed by hand.
            ArticleTagger.GetInstance().TagArticle(article);
            Assert.DoesNotContain(city, article.Tags);
            // Adding the tag explicitly still works and returns true.
            Assert.True(ArticleTagger.GetInstance().TagArticle(article, city));
            Assert.Contains(city, article.Tags);

            ArticleTag split = ArticleTagFactory.CreateArticleTag("Split", ArticleTag.TagType.LOCATION, "");
            ArticleTagRepository.GetInstance().AddTag(split);
            // Split comes first, though Zagreb was added to the repository earlier. Earlier tags
            // such as the person's are not matched in this text.
            Assert.Equal(new List<ArticleTag> { split, city }, ArticleTagger.GetInstance().TagText("Split Zagreb"));

            // "Essegu" is an inflected form of both of a tag's aliases.
            ArticleTag osijek = ArticleTagFactory.CreateArticleTag("Osijek", ArticleTag.TagType.LOCATION, "Esseg#Essega");
            ArticleTagRepository.GetInstance().AddTag(osijek);
            Assert.Same(osijek, ArticleTagger.GetInstance().GetPossibleTag("Essegu"));
        }

        [Fact]
        public void ArticlesAreSavedAndLoaded()
        {
            string file = Path.Combine(ModelTests.TempFolder(), "articles.bin");
            Article article = new Article(null, Guid.NewGuid().ToString());
            article.Title = "Saved title";
            Assert.True(ArticleRepository.GetInstance().AddArticle(article));
            // Adding the same article a second time is refused.
            Assert.False(ArticleRepository.GetInstance().AddArticle(article));
            ArticleRepository.Serialize(file);
            // Emptied before loading, so the title can only come from the file.
            ArticleRepository.GetInstance().ClearRepository();

            ArticleRepository.Unserialize(file);
            Assert.Equal("Saved title", ArticleRepository.GetInstance().GetArticleById(article.ID).Title);
        }

        [Fact]
        public void UsersAreSavedAndLoadedAndDuplicatesRefused()
        {
            string file = Path.Combine(ModelTests.TempFolder(), "users.xml");
            // A GUID serves as the OIB and in the user name, so each run adds a user unlike any
            // added before.
            string oib = Guid.NewGuid().ToString("N");
            Journalist journalist = new Journalist(DateTime.Now);
            MainCategory sport = CategoryFactory.CreateMainCategory("Sport", "English");
            CategoryFactory.CreateSubCategory(sport, "Football");
            journalist.AddCategory(sport);
            UserRepository.GetInstance().AddUser(UserFactory.CreateUser("Ana", "Kovač", oib, "ana" + oib, "secret", journalist));

            // Same OIB with another user name, then the same user name with another OIB. Each must
            // throw exactly Exception, since Assert.Throws does not accept subclasses.
            Assert.Throws<Exception>(() => UserFactory.CreateUser("Ana", "K", oib, "other" + oib, "x", journalist));
            Assert.Throws<Exception>(() => UserFactory.CreateUser("Ana", "K", "x" + oib, "ana" + oib, "x", journalist));

            UserRepository.Serialize(file);
            UserRepository.GetInstance().ClearRepository();
            UserRepository.Unserialize(file);
            User user = UserRepository.GetInstance().GetUserByOIB(oib);
            // Only a hash is stored; CheckSHAHash compares the plain password with it.
            Assert.True(CryptoMethods.CheckSHAHash("secret", user.PasswordHash));
            // The category and its subcategory come back from the XML file.
            Assert.Equal("Sport", ((Journalist)user.Role).Responsibility[0].Name);
            Assert.Equal("Football", ((Journalist)user.Role).Responsibility[0].Childs[0].Name);
        }

        [Fact]
        public void SettingsAndConfigurationAreSavedOrDefault()
        {
            string folder = ModelTests.TempFolder();
            ApplicationSettings settings = ApplicationSettings.GetInstance(Path.Combine(folder, "missing.settings"));
            // A missing file gives the defaults: 5 suggestions and English.
            Assert.Equal(5, settings.SuggestionsCount);
            Assert.Equal("English", settings.CurrentLangugeFile);
            settings.SuggestionsCount = 3;
            settings.FormSize = new Point(640, 480);
            settings.AddRecent(Path.Combine(folder, "gone.txt"));
            settings.Serialize(Path.Combine(folder, "app.settings"));

            settings = ApplicationSettings.GetInstance(Path.Combine(folder, "app.settings"));
            Assert.Equal(3, settings.SuggestionsCount);
            Assert.Equal(480, settings.FormSize.Y);
            Assert.Single(settings.RecentDocuments);
            // The recent file was never created, so FilterRecent drops it.
            settings.FilterRecent();
            Assert.Empty(settings.RecentDocuments);

            ApplicationConfiguration config = ApplicationConfiguration.GetInstance(Path.Combine(folder, "missing.settings"));
            // A missing configuration file still lists the English model.
            Assert.Equal("English", config.AvailableModels["English"].File);
            config.AvailableModels.Add("Test", new ApplicationConfiguration.ModelDescriptor("Test", "test", 2.5));
            config.Serialize(Path.Combine(folder, "configuration.settings"));
            // Version 2.5 must survive a save and load.
            Assert.Equal(2.5, ApplicationConfiguration.GetInstance(Path.Combine(folder, "configuration.settings")).AvailableModels["Test"].Version);
        }
    }
}
