/*
 * Serializable holder for four credential strings (access token, token secret, consumer key and
 * consumer secret), each behind a plain get/set property with no checks; JobParams carries one
 * through its AuthInfo property.
 */
using System;

namespace Autodesk.RaaS.API
{
    [Serializable]
    public class Authentication
    {
        /// <summary>
        /// All four fields stay null until their properties are assigned.
        /// </summary>
        private string mAccessToken;
        private string mTokenSecret;
        private string mConsumerKey;
        private string mConsumerSecret;

        public string AccessToken
        {
            get { return mAccessToken; }
            set { mAccessToken = value; }
        }
        public string TokenSecret
        {
            get { return mTokenSecret; }
            set { mTokenSecret = value; }
        }
        public string ConsumerKey
        {
            get { return mConsumerKey; }
            set { mConsumerKey = value; }
        }
        public string ConsumerSecret
        {
            get { return mConsumerSecret; }
            set { mConsumerSecret = value; }
        }
    }
}
