/*
 * Acts as the application's single controller. A lazily created instance resolves the program,
 * per-user and shared data folders into static fields, then sits between form interfaces supplied
 * by callers and model singletons such as the user, category, tag and article repositories. A
 * typical method shows a form, reads its values only when ShowForm reports confirmation, checks
 * them against a repository, writes the change to the model and reports back through the form's
 * ShowMessage. Across calls it keeps the logged-in user, one article browser, the splash and main
 * forms, and the open article editors. SetMainForm and SetSplashForm must run before the methods
 * that forward to those forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PredictiveTyper.Util;
using PredictiveTyper.Model;

namespace PredictiveTyper.Controller
{
    public class MainController
    {
        #region members

        /// <summary>
        /// Static folder paths are filled in by the private constructor, so they are only
        /// meaningful after the first GetInstance call. Each folder path set there ends in a
        /// backslash, so callers can append file names directly.
        /// </summary>
        public static string dataFolder = null;
        public static string commonDataFolder = null;
        /// <summary>
        /// Stays empty when the constructor cannot read the current process id.
        /// </summary>
        public static string processId = "";
        public static string userDataFolder = null; public static string programFolder = null;
        public static string StartupFile = null;

        #endregion

        #region simbols
        /// <summary>
        /// Backing field for GetInstance. It is created on the first call and reused afterwards.
        /// </summary>
        private static MainController instance = null;
        private IMainForm mainForm;
        private ISplashForm splashForm;
        private IArticleBrowser articleBrowser;
        private User currentUser;
        /// <summary>
        /// Editors opened through either ShowEditArticleFrom overload. Each editor is held once,
        /// because it is only added when not already present.
        /// </summary>
        private List<IArticleEditorForm> activeEditors;

        #endregion

        #region public methods

        /// <summary>
        /// Closes splash form
        /// </summary>
        

        public void CloseApplication()
        {
            // Only the splash form is closed here. Whether the rest of the application ends
            // depends on that form's own Close.
            this.splashForm.Close();
        }
        

        /// <summary>
        /// Hides splash form
        /// </summary>
        public void HideSplash()
        {
            this.splashForm.AppLoaded();
        }

        /// <summary>
        /// Sets the main form
        /// </summary>
        public void SetMainForm(IMainForm form)
        {
            // Stored for later forwarding. ClearUserModels, UpdateModels, CreateSnippet,
            // ShowSettingsForm and EnableRecent all call into this field.
            this.mainForm = form;
        }

        /// <summary>
        /// Sets splash form
        /// </summary>

        public void SetSplashForm(ISplashForm form)
        {
            this.splashForm = form;
        }

        /// <summary>
        /// Clears user model
        /// </summary>
        public void ClearUserModels()
        {
            this.mainForm.ClearUserModel();
        }


        /// <summary>
        /// Updates models
        /// </summary>
        public void UpdateModels()
        {
            this.mainForm.SetModel();
        }

        /// <summary>
        /// Returns main form
        /// </summary>
        /// <returns>MainForm</returns>
        public IMainForm GetMainForm()
        {
            return this.mainForm;
        }

        /// <summary>
        /// Creates new snippet
        /// </summary>
        /// <param name="snippetText">String inserted in snippet</param>
        public void CreateSnippet(string snippetText)
        {
            this.mainForm.CreateSnippet(snippetText);   
        }


        #endregion


        /// <summary>
        /// Removes word from dictionary after confirmation
        /// </summary>
        public void RemoveWord(string word)
        {
            
            // Asks for Yes/No confirmation, and only a Yes forbids the word. Any other answer
            // leaves the ForbiddenWords singleton unchanged.
            if (System.Windows.Forms.MessageBox.Show("Do you really want to remove: \"" + word + "\" from dictionary?" + Environment.NewLine + Environment.NewLine + "If you remove word, program will not show this word in suggestion box anymore.","Remove "+word+ " from dictionray" ,System.Windows.Forms.MessageBoxButtons.YesNo)==System.Windows.Forms.DialogResult.Yes)
            {
                ForbiddenWords.GetInstance().ForbiddWord(word);
                
            }
        }

        /// <summary>
        /// Reverses RemoveWord through the same ForbiddenWords singleton, again only after a Yes
        /// answer.
        /// </summary>
        public void AllowWord(string word)
        {
            if (System.Windows.Forms.MessageBox.Show("Allow: \"" + word + "\" to appear in suggestions list?", "Allow word", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                ForbiddenWords.GetInstance().AllowWord(word);

            }
            
        }

        /// <summary>
        /// Returns false both for an unknown username and for a wrong password, so the caller
        /// cannot tell the two cases apart. Calling it while a user is already stored throws
        /// instead of replacing that user.
        /// </summary>
        public bool LogInUser(string username,string password)
        {
            if (this.currentUser != null)
            {
                throw new Exception("An user is already logged in.");
                
            }
            User user = UserRepository.GetInstance().GetUserByUsername(username);
            if (user == null)
            {
                return false;
            }
            // The plain password is checked against the stored hash with CheckSHAHash. The user is
            // stored only on a match.
            if (CryptoMethods.CheckSHAHash(password, user.PasswordHash))
            {
                    this.currentUser = user;
                    return true;

            }
            else
            {
                return false;
            }

        }

        #region ctor
        /// <summary>
        /// Private default constructor. Finds and validates current folder
        /// and assings it to dataFolder member.
        /// </summary>
        private MainController()
        {
            // The list is created first, so it exists even when a later folder lookup fails.
            this.activeEditors = new List<IArticleEditorForm>();
            // locate a folder where program runs.
            DirectoryInfo dir;
            try
            {// try to locate folder data
                
                // The data folder is expected directly under the application base directory. A
                // missing folder is raised as an exception, so that it reaches the same catch as
                // any other failure here.
                dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "data\\");
                 if (dir.Exists == false)
                 {
                     throw new Exception("Folder not exists");
                 }
                 else
                 {
                     dataFolder = dir.FullName;
                     programFolder = AppDomain.CurrentDomain.BaseDirectory;
                     // Trims every trailing backslash and then appends exactly one. For example, a
                     // base directory ending in "App\\" and one ending in "App" both become
                     // "App\\".
                     programFolder = programFolder.TrimEnd(new char[] { '\\' });
                     programFolder = programFolder + "\\";
                 }
            }

            catch (Exception)
            {
                // Environment.Exit ends the process at once, so nothing after this block runs when
                // the data folder is missing.
                System.Windows.Forms.MessageBox.Show("Could not locate program folder. Application must be closed.", "System configuration error.");
                Environment.Exit(1);
            }



            // Resolves a "PredictiveTyper" folder under the local application data folder,
            // creating it when absent. Whether it was found or created, the path is rebuilt from
            // the DirectoryInfo full name and given a single trailing backslash.
            try
            {// locate a folder on User Apllicaition Data
                //finds the local application data path
                userDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                if (userDataFolder != null)
                {//finds the user data folder - hidden data, Documents and Settings -data folder

                    if (!userDataFolder.EndsWith("\\"))
                    {
                        userDataFolder += "\\";
                    }
                    //creates the new directory field
                    dir = new DirectoryInfo(userDataFolder + "PredictiveTyper");
                    //checking the existance of creted directory
                    if (dir.Exists == false)
                    {//creates the new directory
                        dir = System.IO.Directory.CreateDirectory(userDataFolder + "PredictiveTyper");

                        if (dir != null)
                        {//sets the userData folder with new directory

                            userDataFolder = dir.FullName;
                            if (!userDataFolder.EndsWith("\\"))
                            {
                                userDataFolder += "\\";
                            }

                        }
                        else
                        {
                            throw new Exception("Folder not exists");
                        }

                    }
                    else
                    {
                        userDataFolder = dir.FullName;
                        if (!userDataFolder.EndsWith("\\"))
                        {
                            userDataFolder += "\\";
                        }
                    }
                }

            }

            //trows eception 
            catch (Exception)
            {
                // This block calls Application.Exit, unlike the first block, which calls
                // Environment.Exit. The later steps of the constructor still run after it.
                System.Windows.Forms.MessageBox.Show("Could not locate program folder. Application must be closed.", "System configuration error.");
                //ends the application from message box prompt
                System.Windows.Forms.Application.Exit();
            }

            // Same steps as the per-user block, but under the common application data folder. The
            // result is shared by all users of the machine.
            try
            {// locate a folder on Common Application data
                commonDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                if (commonDataFolder != null)
                {

                    if (!commonDataFolder.EndsWith("\\"))
                    {
                        commonDataFolder += "\\";
                    }

                    dir = new DirectoryInfo(commonDataFolder + "PredictiveTyper");

                    if (dir.Exists == false)
                    {
                        dir = System.IO.Directory.CreateDirectory(commonDataFolder + "PredictiveTyper");
                        if (dir != null)
                        {
                            commonDataFolder = dir.FullName;
                            if (!commonDataFolder.EndsWith("\\"))
                            {
                                commonDataFolder += "\\";
                            }

                        }
                        else
                        {
                            throw new Exception("Folder not exists.");
                        }

                    }
                    else
                    {
                        commonDataFolder = dir.FullName;
                        if (!commonDataFolder.EndsWith("\\"))
                        {
                            commonDataFolder += "\\";
                        }
                    }
                }

            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Could not locate program folder. Application must be closed.", "System configuration error.");
                System.Windows.Forms.Application.Exit();
            }

            // get process id
            try
            {
               // Any failure here is ignored, and processId keeps its initial empty string.
               processId = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
            }
            catch (Exception)
            {


            }

        }

        /// <summary>
        /// Returns instance of this class or creates new instance if not already created.
        /// </summary>
        public static MainController GetInstance()
        {
            
            // Creates the instance lazily, without any locking. The constructor, with its folder
            // checks and possible exit, therefore runs only on the first call.
            if(instance == null)
            {
                instance = new MainController();
            }
            return instance;
        }

        public void ShowSettingsForm(ISettingsForm form)
        {
            // Settings are copied only when ShowForm returns true. A cancelled dialog leaves every
            // ApplicationSettings value as it was.
            if (form.ShowForm())
            {
                ApplicationSettings.GetInstance().AutoCheckUpdates = form.GetAutoUpdate();
                ApplicationSettings.GetInstance().SuggestionsCount = form.GetSuggestionsCount();
                ApplicationSettings.GetInstance().EnableBackup = form.GetBackupEnabled();
                ApplicationSettings.GetInstance().EnableLearning = form.GetLearningEnabled();
                ApplicationSettings.GetInstance().EnableHistory = form.GetHistoryEnabled();
                ApplicationSettings.GetInstance().ShowTips = form.GetTipsEnabled();
                ApplicationSettings.GetInstance().CompleteSpace = form.GetACSpace();
                ApplicationSettings.GetInstance().CompletePeriod = form.GetACPeriod();
                ApplicationSettings.GetInstance().CompleteComma = form.GetACComma();
                ApplicationSettings.GetInstance().CompleteEnter = form.GetACEnter();
                ApplicationSettings.GetInstance().CompleteNumber = form.GetACNum();
                // The main form is updated after all eleven values are stored, and it reads the
                // values back from ApplicationSettings rather than from the dialog.
                this.mainForm.EnableBackup(ApplicationSettings.GetInstance().EnableBackup);
                this.mainForm.UpdateEditorSettings();
                this.mainForm.EnableHistory(ApplicationSettings.GetInstance().EnableHistory);

            }
        }

        public void EnableRecent(bool enabled)
        {
            this.mainForm.EnableHistory(enabled);
        }

        /// <summary>
        /// Fills the user list and preselects the user with the given OIB before showing the form.
        /// After a confirmation, the user to change is looked up by the OIB the form returns, which
        /// may differ from the one passed in.
        /// </summary>
        public void ShowEditUserForm(IEditUserForm form, string userOIB)
        {
            form.UpdateUserList();
            form.ShowUser(userOIB);
            if (form.ShowForm())
            {
                try
                {
                    User user = UserRepository.GetInstance().GetUserByOIB(form.GetOIB());
                    Role role = null;
                    form.GetRole();
                    // The role is chosen by exact string match on "Urednik" or "Novinar". Any
                    // other value leaves role null, and that null is passed to UpdateData.
                    if(form.GetRole() == "Urednik")
                    {
                        role = new Editor(DateTime.Now);
                    }
                    if (form.GetRole() == "Novinar")
                    {
                        role = new Journalist(DateTime.Now);
                    }
                    // An empty password field selects the UpdateData overload that takes no hash.
                    // Otherwise the new password is hashed with GetSHAHash before it is passed on.
                    if (form.GetPassword() != "")
                    {
                        user.UpdateData(form.GetName(), form.GetSurname(), form.GetUserName(), CryptoMethods.GetSHAHash(form.GetPassword()), role);
                    }
                    else
                    {
                        user.UpdateData(form.GetName(), form.GetSurname(), form.GetUserName(), role);

                    }
                    // A journalist's categories are cleared and then rebuilt from the form. The
                    // Contains check means a category listed twice is added once.
                    if (user.Role is Journalist)
                    {
                        (user.Role as Journalist).ClearResponsabilities();
                        foreach(String category in form.GetCategories())
                        {
                            MainCategory mcategory = CategoryRepository.GetInstance().GetMainCategoryByName(category);
                           if(!(user.Role as Journalist).Responsibility.Contains(mcategory))
                           {
                               (user.Role as Journalist).AddCategory(mcategory);
                           }
                        }
                    }
                    form.ShowMessage("Podaci su uspješno ažurirani");

                }
                catch (Exception ex)
                {
                    // Any exception from the lookup or the update is shown as its message on the
                    // same form, and the form is not closed.
                    form.ShowMessage(ex.Message);
                    
                }
                
            }
            else
            {
                // On cancel, the form is closed without any changes being made.
                form.Close();
            }
        }


        /// <summary>
        /// Takes the main-category path when the type is "Glavna kategorija"; any other value is
        /// handled as a subcategory of the parent the form names. A duplicate name shows a message
        /// and calls this method again on the same form, so it only returns after a successful add
        /// or a cancelled dialog.
        /// </summary>
        public void ShowAddNewCategoryForm(IAddCategoryForm form)
        {
            if (form.ShowForm())
            {
                string type = form.GetCategoryType();
                if (type == "Glavna kategorija")
                {
                    if (CategoryRepository.GetInstance().GetMainCategoryByName(form.GetCategoryName()) != null)
                    {
                        form.ShowMessage("Kategorija s istim nazivom već postoji");
                        this.ShowAddNewCategoryForm(form);
                        return;
                    }
                    CategoryRepository.GetInstance().AddMainCategory(CategoryFactory.CreateMainCategory(form.GetCategoryName(), form.GetModelName()));
                    
                    form.ShowMessage("Kategorija je uspješno dodana");
                    form.Close();
                }
                else
                {
                    MainCategory mainCategory = CategoryRepository.GetInstance().GetMainCategoryByName(form.GetSubCategoryParent());
                    // Subcategory names are checked only within the chosen parent. The same name
                    // under a different main category is accepted.
                    if (CategoryRepository.GetInstance().GetSubCategoryByName(mainCategory, form.GetCategoryName()) != null)
                    {
                        form.ShowMessage("Podkategorija s istim nazivom već postoji");
                        this.ShowAddNewCategoryForm(form);
                        return;
                    }
                    mainCategory.AddSubCategory(CategoryFactory.CreateSubCategory(mainCategory, form.GetCategoryName()));
                    form.ShowMessage("Podkategorija je uspješno dodana");
                    form.Close();
                }
            }
            
        }
        /// <summary>
        /// Loads the category being edited by id and checks the new name in two steps: an unchanged
        /// entry and a name already taken both show a message and re-open the form by calling this
        /// method again.
        /// </summary>
        public void ShowEditCategoryForm(IEditCategoryForm form)
        {
            if (form.ShowForm())
            {
                string newTextCategory = form.GetNewCategoryName();
                if (form.GetEditingCategoryType() == "Glavna kategorija")
                {
                    MainCategory mcategory = CategoryRepository.GetInstance().GetMainCategoryById(form.GetEditingCategoryId());
                    MainCategory mSearchedCategory = CategoryRepository.GetInstance().GetMainCategoryByName(newTextCategory);
                    // For a main category, both the name and the model name are compared. Changing
                    // only the model therefore passes this check.
                    if (mcategory.Name == newTextCategory && mcategory.AutoCompleteModelName == form.GetModelName())
                    {
                        form.ShowMessage("Nema promjena");
                        this.ShowEditCategoryForm(form);
                        return;
                    }
                    else if (mSearchedCategory != null && mSearchedCategory != mcategory)
                    {
                        form.ShowMessage("Već postoji kategorija s jednakim imenom.");
                        this.ShowEditCategoryForm(form);
                        return;
                    }
                    else
                    {
                        mcategory.UpdateName(newTextCategory);
                        mcategory.AutoCompleteModelName = form.GetModelName();
                        form.ShowMessage("Kategorija je ažurirana.");
                        form.Close();
                        return;
                    }

                }
                else
                {
                    SubCategory subCategory = CategoryRepository.GetInstance().GetSubCategoryById(CategoryRepository.GetInstance().GetMainCategoryById(form.GetParentCategoryId()), form.GetEditingCategoryId());
                    SubCategory scSearchedCategory = CategoryRepository.GetInstance().GetSubCategoryByName(CategoryRepository.GetInstance().GetMainCategoryById(form.GetParentCategoryId()), newTextCategory);
                    // For a subcategory, only the name is compared. Because an unchanged name is
                    // caught here, any match from the name lookup below belongs to another
                    // subcategory of the same parent.
                    if (subCategory.Name == newTextCategory)
                    {
                        form.ShowMessage("Niste promijenili ime kategorije.");
                        this.ShowEditCategoryForm(form);
                        return;

                    }
                    else if (scSearchedCategory != null)
                    {
                        form.ShowMessage("Već postoji podkategorija s jednakim imenom.");
                        this.ShowEditCategoryForm(form);
                        return;

                    }
                    else
                    {
                        subCategory.UpdateName(newTextCategory);
                        form.ShowMessage("Podkategorija je ažurirana.");
                        form.Close();
                        return;

                    }
                }
            }
        }
        /// <summary>
        /// Maps the form's type text to a TagType, with anything other than "Lokacija" or
        /// "Organizacija" mapping to PERSON. It then rejects a tag whose text and type both match
        /// an existing one, so the same text under a different type is accepted.
        /// </summary>
        public void ShowAddNewSemanticTagForm(IAddNewSemanticTagForm form)
        {
            if (form.ShowForm())
            {
                ArticleTag.TagType e_tagtype = ArticleTag.TagType.PERSON;
                switch (form.GetTagType())
                {
                    case "Osoba":
                        e_tagtype = ArticleTag.TagType.PERSON;
                        break;
                    case "Lokacija":
                        e_tagtype = ArticleTag.TagType.LOCATION;
                        break;
                    case "Organizacija":
                        e_tagtype = ArticleTag.TagType.ORGANIZATION;
                        break;
                    default:
                        e_tagtype = ArticleTag.TagType.PERSON;
                        break;

                }

                ArticleTag articleTag = ArticleTagRepository.GetInstance().GeTagByName(form.GetTagText(), e_tagtype); // check if tag already exist
                if (articleTag != null)
                {
                    form.ShowMessage("Takva oznaka već postoji!");
                    // Re-opens the same form by calling this method again, so the user can change
                    // the text. The method returns only after a successful add or a cancelled
                    // dialog.
                    this.ShowAddNewSemanticTagForm(form);
                    return;
                }
                ArticleTagRepository.GetInstance().AddTag(ArticleTagFactory.CreateArticleTag(form.GetTagText(), e_tagtype, form.GetAliases()));
                form.ShowMessage("Oznaka je uspješno dodana!");
                form.Close();

                return;

            }
            form.Close();
            return;
        }

        /// <summary>
        /// Unlike the Show methods, this acts on a form that is already open and never closes it.
        /// Both the duplicate case and the success case are only reported through ShowMessage.
        /// </summary>
        public void EditTag(IEditSemanticTagForm form)
        {
            ArticleTag.TagType e_tagtype = ArticleTag.TagType.PERSON;
            switch (form.GetTagType())
            {
                case "Osoba":
                    e_tagtype = ArticleTag.TagType.PERSON;
                    break;
                case "Lokacija":
                    e_tagtype = ArticleTag.TagType.LOCATION;
                    break;
                case "Organizacija":
                    e_tagtype = ArticleTag.TagType.ORGANIZATION;
                    break;
                default:
                    e_tagtype = ArticleTag.TagType.PERSON;
                    break;

            }

            ArticleTag articleTag = ArticleTagRepository.GetInstance().GeTagByName(form.GetTagText(), e_tagtype); // check if tag already exist
            // A tag with the same text and type is rejected only when it is not the tag being
            // edited, found by id. For example, saving a tag with unchanged text finds the tag
            // itself and goes on to update it.
            if (articleTag != null && articleTag != ArticleTagRepository.GetInstance().GeTagByID(form.GetTagId()))
            {

                form.ShowMessage("Oznaka s takvim imenom već postoji");
                return;
            }

            // The tag is fetched again by id and updated in place. Text, type and aliases are
            // replaced together.
            ArticleTagRepository.GetInstance().GeTagByID(form.GetTagId()).UpdateTag(form.GetTagText(), e_tagtype, form.GetAliases());
            form.ShowMessage("Oznaka je uspješno ažurirana!");
        
        
        }
        /// <summary>
        /// The editor is linked before the form is shown, so the form can act on that editor while
        /// it is open.
        /// </summary>
        public void ShowAddTagForm(IArticleEditorForm parentEditor, IAddSemanticTagFrom form)
        {
            form.SetParentEditor(parentEditor);
            form.ShowForm();
        }
        
        public void ShowAddSimilarArticleForm(IArticleEditorForm parentEditor, IAddSimilarArticleForm form)
        {
            form.SetParentEditor(parentEditor);
            form.ShowForm();
            return;
        }

        #endregion 

        #region Article editor related methods

        /// <summary>
        /// Opens the editor on the given article's ID and then registers it in activeEditors. The
        /// overload without an article does the same registration.
        /// </summary>
        public void ShowEditArticleFrom(IArticleEditorForm editor, Article article)
        {

            editor.ShowForm(article.ID);
            if (!this.activeEditors.Contains(editor))
            {
                this.activeEditors.Add(editor);
            }
        }

        public void ShowEditArticleFrom(IArticleEditorForm editor)
        {
            editor.ShowForm();

            if (!this.activeEditors.Contains(editor))
            {
                this.activeEditors.Add(editor);
            }

        }

        /// <summary>
        /// Unlike the ShowEditArticleFrom overloads, this does not add the editor to activeEditors.
        /// </summary>
        public void ShowAddNewArticleForm(IArticleEditorForm editor)
        {
            editor.ShowForm();
        }

        /// <summary>
        /// Keeps at most one browser. An existing browser is closed before the new form replaces it
        /// and is shown.
        /// </summary>
        public void ShowArticleBrowserForm(IArticleBrowser form)
        {
            if (this.articleBrowser == null)
            {
                this.articleBrowser = form;
                form.ShowForm();
            }
            else
            {
                this.articleBrowser.Close();
                this.articleBrowser = form;
                this.articleBrowser.ShowForm();
            }
        }

        /// <summary>
        /// Null until LogInUser succeeds.
        /// </summary>
        public User GetCurrentUser()
        {
            return this.currentUser;
        }

        public void DeleteArticle(Article article)
        {
            ArticleRepository.GetInstance().DeleteArticle(article);

        }

        /// <summary>
        /// An article whose ID is already in the repository has its stored copy updated from the
        /// passed object with UpdateArticleContent. Otherwise the passed object itself is added.
        /// </summary>
        public void SaveArticle(Article article)
        {
            if (ArticleRepository.GetInstance().GetArticleById(article.ID) != null)
            {
                ArticleRepository.GetInstance().GetArticleById(article.ID).UpdateArticleContent(article);

            }
            else
            {
                ArticleRepository.GetInstance().AddArticle(article);
            }
        }

        #endregion
    }
}
