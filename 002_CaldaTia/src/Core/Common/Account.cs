/*
 * Keeps a username, a cookie container and a string-keyed property dictionary; only the username
 * has a public setter.
 */
using System.Collections.Generic;
using System.Net;

namespace CaldaTia.Core.Common
{
    public class Account
    {
        public virtual string Username { get; set; }

        public virtual CookieContainer Cookies { get; private set; }

        public virtual Dictionary<string, string> Properties { get; private set; } = new Dictionary<string, string>();
    }
}
