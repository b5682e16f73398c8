/*
 * Admin is an account with a fixed integer id, a user name and a password; Login makes the
 * instance the application's current admin.
 */
using System;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.domain.entity
{
    public class Admin : IEquatable<Admin>
    {
        public string UserName;
        public string Password;
        private int key;
        public int Id { get { return key; } }

        public Admin(int id, string userName, string password)
        {
            key = id;
            UserName = userName;
            Password = password;
        }

        /// <summary>
        /// Accepts 4 to 8 characters that also pass IsNumericAndAlphabet; a null name throws on
        /// Length.
        /// </summary>
        public static bool IsValidUserName(string userName)
        {
            return userName.Length >= 4 && userName.Length <= 8 && userName.IsNumericAndAlphabet();
        }

        public void Login()
        {
            ApplicationPersistant.Instance.CurrentAdmin = this;
        }

        /// <summary>
        /// Identity rests on the id alone; user name and password are ignored.
        /// </summary>
        public bool Equals(Admin other)
        {
            return (key == other.key);
        }
    }
}
