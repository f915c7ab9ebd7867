/*
 * xUnit tests drive MainController through hand-made form doubles. Dialog answers getter calls
 * from a map of named answers and reports OK as often as OkCount allows. TagEditor supplies a tag
 * edit, and Window records whether it was shown, closed or given a parent editor. All tests share
 * the MainController and repository singletons, so each test builds names and IDs from a fresh
 * GUID to keep its data apart. Controller messages are read back by index, so the order of calls
 * within a test fixes which message sits where.
 */
using System;
using System.Collections.Generic;
using PredictiveTyper.Controller;
using PredictiveTyper.Model;
using PredictiveTyper.Util;
using PredictiveTyper.View;
using Xunit;

namespace PredictiveTyper.Tests
{
    /// <summary>
    /// A dialog as MainController's caller hands it in: the answers it gives, the number of times
    /// the user presses OK, and the messages it is shown.
    /// </summary>
    class Dialog : IEditUserForm, IAddCategoryForm, IEditCategoryForm, IAddNewSemanticTagForm
    {
        /// <summary>
        /// Answers keyed by getter name, such as "Name", "Type" or "CategoryName".
        /// </summary>
        public Dictionary<string, string> Answers = new Dictionary<string, string>();
        public List<string> Messages = new List<string>();
        /// <summary>
        /// Number of OK presses left; a test resets it before it reuses the dialog.
        /// </summary>
        public int OkCount = 1;
        public bool Closed;

        private string Get(string name)
        {
            // An unset answer reads as "" rather than null, so a test sets only the answers it
            // cares about.
            return Answers.ContainsKey(name) ? Answers[name] : "";
        }

        /// <summary>
        /// Post-decrement compares the count from before the call, so OkCount 2 gives true, true,
        /// and then false on every later call.
        /// </summary>
        public bool ShowForm() { return OkCount-- > 0; }
        public void ShowMessage(string message) { Messages.Add(message); }
        public void Close() { Closed = true; }
        public void UpdateUserList() { }
        /// <summary>
        /// Keeps the OIB the controller asks the form to show, so a later GetOIB returns it.
        /// </summary>
        public void ShowUser(string userOIB) { Answers["OIB"] = userOIB; }
        public string GetOIB() { return Get("OIB"); }
        public string GetName() { return Get("Name"); }
        public string GetSurname() { return Get("Surname"); }
        public string GetUserName() { return Get("UserName"); }
        public string GetPassword() { return Get("Password"); }
        public string GetRole() { return Get("Role"); }
        /// <summary>
        /// The Categories answer is comma-separated and empty pieces are dropped, so "a,,b" gives
        /// [a, b] and an unset answer gives an empty list.
        /// </summary>
        public List<string> GetCategories() { return new List<string>(Get("Categories").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); }
        public string GetCategoryType() { return Get("Type"); }
        public string GetCategoryName() { return Get("CategoryName"); }
        public string GetModelName() { return Get("Model"); }
        public string GetSubCategoryParent() { return Get("Parent"); }
        /// <summary>
        /// Shares the CategoryName and Type keys with the add-form getters above, so one Dialog
        /// serves both the add-category and the edit-category flows.
        /// </summary>
        public string GetNewCategoryName() { return Get("CategoryName"); }
        public string GetEditingCategoryType() { return Get("Type"); }
        public string GetEditingCategoryId() { return Get("Id"); }
        public string GetParentCategoryId() { return Get("ParentId"); }
        public string GetTagType() { return Get("TagType"); }
        public string GetTagText() { return Get("TagText"); }
        public string GetAliases() { return Get("Aliases"); }
    }

    /// <summary>
    /// Stands in for the tag edit form. The test sets Id, Type and Text directly, the aliases are
    /// always the single "alias", and only the last message shown is kept.
    /// </summary>
    class TagEditor : IEditSemanticTagForm
    {
        public string Id, Type, Text, Message;
        public string GetTagId() { return Id; }
        public string GetTagType() { return Type; }
        public string GetTagText() { return Text; }
        public List<string> GetAliases() { return new List<string> { "alias" }; }
        public void ShowMessage(string message) { Message = message; }
    }

    /// <summary>
    /// One double serves three window interfaces: ShowForm appends "new" to Shown, Close sets
    /// Closed, and SetParentEditor stores the editor in Parent.
    /// </summary>
    class Window : IArticleBrowser, IAddSemanticTagFrom, IAddSimilarArticleForm
    {
        public List<string> Shown = new List<string>();
        public IArticleEditorForm Parent;
        public bool Closed;
        public void ShowForm() { Shown.Add("new"); }
        public void Close() { Closed = true; }
        public void SetParentEditor(IArticleEditorForm parentEditor) { Parent = parentEditor; }
    }

    public class ControllerTests
    {
        private static string Unique()
        {
            // Format "N" gives 32 hex digits without hyphens, which keeps names, OIBs and IDs
            // distinct across tests that share the singleton repositories.
            return Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void LogInUserChecksThePassword()
        {
            string name = Unique();
            // The fourth argument is the username that LogInUser is given below.
            User user = UserFactory.CreateUser("A", "B", Unique(), name, "pass", new Editor(DateTime.Now));
            UserRepository.GetInstance().AddUser(user);
            // The same password is kept under another salt.
            Assert.NotEqual(user.PasswordHash, UserFactory.CreateUser("C", "D", Unique(), Unique(), "pass", new Editor(DateTime.Now)).PasswordHash);
            MainController controller = MainController.GetInstance();
            Assert.False(controller.LogInUser(name, "wrong"));
            Assert.False(controller.LogInUser("nobody" + name, "pass"));
            // Only the stored username with its own password logs in; a wrong password and an
            // unknown username both give false rather than throwing.
            Assert.True(controller.LogInUser(name, "pass"));
            Assert.Equal(name, controller.GetCurrentUser().Username);
            // The controller still holds the user logged in above, and a second log-in is expected
            // to throw. Assert.Throws matches the exact type Exception, not a subclass.
            Assert.Throws<Exception>(() => controller.LogInUser(name, "pass"));
        }

        [Fact]
        public void EditUserUpdatesDataRoleAndResponsibilities()
        {
            string oib = Unique();
            // The category name carries the OIB so that it cannot collide with categories added by
            // other tests.
            string category = "Culture" + oib;
            CategoryRepository.GetInstance().AddMainCategory(CategoryFactory.CreateMainCategory(category, "English"));
            User user = UserFactory.CreateUser("A", "B", oib, "a" + oib, "old", new Editor(DateTime.Now));
            UserRepository.GetInstance().AddUser(user);

            Dialog form = new Dialog();
            form.Answers["Name"] = "Ana";
            form.Answers["Surname"] = "Horvat";
            form.Answers["UserName"] = "ana" + oib;
            // Roles are given by their display text: the test expects "Novinar" to give a
            // Journalist whose responsibilities come from the Categories answer, and "Urednik"
            // below to give an Editor.
            form.Answers["Role"] = "Novinar";
            form.Answers["Categories"] = category;
            MainController.GetInstance().ShowEditUserForm(form, oib);

            Assert.Equal("Ana", user.Name);
            Assert.Equal("ana" + oib, user.Username);
            // No Password answer was set, so it reads as "", and the test expects the old hash to
            // stay.
            Assert.True(CryptoMethods.CheckSHAHash("old", user.PasswordHash));
            Assert.Equal(category, ((Journalist)user.Role).Responsibility[0].Name);

            // Each ShowEditUserForm call used one OK, so the count is refilled before the dialog
            // is reused.
            form.OkCount = 1;
            form.Answers["Password"] = "new";
            form.Answers["Role"] = "Urednik";
            MainController.GetInstance().ShowEditUserForm(form, oib);
            Assert.True(CryptoMethods.CheckSHAHash("new", user.PasswordHash));
            Assert.IsType<Editor>(user.Role);
        }

        [Fact]
        public void AddCategoryAndSubcategoryRefusesDuplicates()
        {
            string name = "News" + Unique();
            Dialog form = new Dialog();
            form.Answers["Type"] = "Glavna kategorija";
            form.Answers["CategoryName"] = name;
            form.Answers["Model"] = "English";
            MainController.GetInstance().ShowAddNewCategoryForm(form);
            MainCategory main = CategoryRepository.GetInstance().GetMainCategoryByName(name);
            Assert.Equal("English", main.AutoCompleteModelName);

            form.OkCount = 1;
            MainController.GetInstance().ShowAddNewCategoryForm(form);
            // Index 1 assumes that the successful add above left exactly one message before this
            // refusal.
            Assert.Equal("Kategorija s istim nazivom već postoji", form.Messages[1]);

            // Two OKs for the two calls below: the first adds Local under the new main category,
            // and the second repeats the add and is expected to be refused, as Messages[3].
            form.OkCount = 2;
            form.Answers["Type"] = "Podkategorija";
            form.Answers["Parent"] = name;
            form.Answers["CategoryName"] = "Local";
            MainController.GetInstance().ShowAddNewCategoryForm(form);
            MainController.GetInstance().ShowAddNewCategoryForm(form);
            // "Local" need not be unique, because it only has to be unique under a parent whose
            // name is.
            Assert.Equal(main, CategoryRepository.GetInstance().GetSubCategoryByName(main, "Local").Parent);
            Assert.Equal("Podkategorija s istim nazivom već postoji", form.Messages[3]);
        }

        [Fact]
        public void EditCategoryRenamesAndRefusesNoChangeOrDuplicates()
        {
            MainCategory main = CategoryFactory.CreateMainCategory("Sport" + Unique(), "English");
            CategoryRepository.GetInstance().AddMainCategory(main);
            SubCategory football = CategoryFactory.CreateSubCategory(main, "Football");
            // Both subcategories are made by the factory alone, yet the duplicate check below is
            // expected to find Tennis under main.
            CategoryFactory.CreateSubCategory(main, "Tennis");

            Dialog form = new Dialog();
            form.Answers["Type"] = "Glavna kategorija";
            form.Answers["Id"] = main.ID;
            form.Answers["CategoryName"] = main.Name;
            form.Answers["Model"] = "English";
            MainController.GetInstance().ShowEditCategoryForm(form);
            // The same name and the same model are expected to be refused as no change.
            Assert.Equal("Nema promjena", form.Messages[0]);

            form.OkCount = 1;
            form.Answers["CategoryName"] = main.Name + "s";
            form.Answers["Model"] = "German";
            MainController.GetInstance().ShowEditCategoryForm(form);
            Assert.Equal("German", main.AutoCompleteModelName);
            Assert.EndsWith("s", main.Name);

            // The same name with another model is no duplicate of itself.
            form.OkCount = 1;
            form.Answers["CategoryName"] = main.Name;
            form.Answers["Model"] = "English";
            MainController.GetInstance().ShowEditCategoryForm(form);
            Assert.Equal("English", main.AutoCompleteModelName);

            // Messages[1] and [2] are expected from the two accepted edits above, so the refusal
            // to rename Football to the existing Tennis is the fourth message.
            form.OkCount = 2;
            form.Answers["Type"] = "Podkategorija";
            form.Answers["Id"] = football.ID;
            form.Answers["ParentId"] = main.ID;
            form.Answers["CategoryName"] = "Tennis";
            MainController.GetInstance().ShowEditCategoryForm(form);
            Assert.Equal("Već postoji podkategorija s jednakim imenom.", form.Messages[3]);
            // The refused rename leaves Football's name as it was.
            Assert.Equal("Football", football.Name);

            form.OkCount = 1;
            // Type, Id and ParentId still point at Football, and Soccer is unused under main, so
            // this rename is expected to go through.
            form.Answers["CategoryName"] = "Soccer";
            MainController.GetInstance().ShowEditCategoryForm(form);
            Assert.Equal("Soccer", football.Name);
        }

        [Fact]
        public void AddAndEditSemanticTags()
        {
            string name = "Rijeka" + Unique();
            Dialog form = new Dialog();
            form.Answers["TagType"] = "Lokacija";
            form.Answers["TagText"] = name;
            // Aliases are separated by '#'; the test expects the trailing '#' to add no empty
            // alias.
            form.Answers["Aliases"] = "Fiume#";
            MainController.GetInstance().ShowAddNewSemanticTagForm(form);
            ArticleTag tag = ArticleTagRepository.GetInstance().GeTagByName(name, ArticleTag.TagType.LOCATION);
            Assert.Equal(new List<string> { "Fiume" }, tag.Aliases);

            form.OkCount = 1;
            MainController.GetInstance().ShowAddNewSemanticTagForm(form);
            Assert.Equal("Takva oznaka već postoji!", form.Messages[1]);

            // Adds a second tag under another name, so the rename at the end collides with it.
            form.OkCount = 1;
            form.Answers["TagType"] = "Osoba";
            form.Answers["TagText"] = "Other" + name;
            MainController.GetInstance().ShowAddNewSemanticTagForm(form);

            TagEditor editor = new TagEditor { Id = tag.ID, Type = "Organizacija", Text = name + " d.d." };
            MainController.GetInstance().EditTag(editor);
            // "Organizacija" is expected to map to ORGANIZATION, as "Lokacija" mapped to LOCATION
            // above.
            Assert.Equal(ArticleTag.TagType.ORGANIZATION, tag.Type);
            Assert.Equal(name + " d.d.", tag.Name);

            editor.Type = "Osoba";
            editor.Text = "Other" + name;
            // Renaming to the other tag's type and text is expected to be refused, with the
            // message going to the editor.
            MainController.GetInstance().EditTag(editor);
            Assert.Equal("Oznaka s takvim imenom već postoji", editor.Message);
        }

        [Fact]
        public void SaveAndDeleteArticles()
        {
            Article first = new Article(null, Unique());
            Article second = new Article(null, Unique());
            second.SimilarArticles.Add(first);
            MainController.GetInstance().SaveArticle(first);
            MainController.GetInstance().SaveArticle(second);

            // The second constructor argument sets the ID, so this is a new object with first's
            // ID; saving it is expected to replace the stored article.
            Article changed = new Article(null, first.ID);
            changed.Title = "Changed";
            MainController.GetInstance().SaveArticle(changed);
            Assert.Equal("Changed", ArticleRepository.GetInstance().GetArticleById(first.ID).Title);

            MainController.GetInstance().DeleteArticle(first);
            Assert.Null(ArticleRepository.GetInstance().GetArticleById(first.ID));
            // Deleting first is expected to remove it from the SimilarArticles of second as well.
            Assert.Empty(second.SimilarArticles);
        }

        [Fact]
        public void EditorsBrowsersAndDialogsAreShown()
        {
            ArticleEditor editor = WindowTests.Editor();
            WindowTests.Body(editor).Text = "Old text";
            MainController.GetInstance().ShowAddNewArticleForm(editor);
            // Showing the add-article form on an editor is expected to clear its body.
            Assert.Equal("", WindowTests.Body(editor).Text);

            Window firstBrowser = new Window();
            Window secondBrowser = new Window();
            MainController.GetInstance().ShowArticleBrowserForm(firstBrowser);
            MainController.GetInstance().ShowArticleBrowserForm(secondBrowser);
            // Opening a second article browser is expected to close the first, and the second is
            // shown once.
            Assert.True(firstBrowser.Closed);
            Assert.Single(secondBrowser.Shown);

            Window tagForm = new Window();
            Window similarForm = new Window();
            MainController.GetInstance().ShowAddTagForm(editor, tagForm);
            MainController.GetInstance().ShowAddSimilarArticleForm(editor, similarForm);
            // Both dialogs get the editor as their parent, but only the similar-article form is
            // checked for being shown.
            Assert.Same(editor, tagForm.Parent);
            Assert.Same(editor, similarForm.Parent);
            Assert.Single(similarForm.Shown);
        }
    }
}
