/*
 * Lets the controller refresh the user list, show one user by OIB, show the dialog, read each
 * field, report messages and close it.
 */
using System.Collections.Generic;

namespace PredictiveTyper.Controller
{
    public interface IEditUserForm
    {
        void UpdateUserList();
        void ShowUser(string userOIB);
        bool ShowForm();
        string GetOIB();
        string GetName();
        string GetSurname();
        string GetUserName();
        string GetPassword();
        string GetRole();
        List<string> GetCategories();
        void ShowMessage(string message);
        void Close();
    }
}
