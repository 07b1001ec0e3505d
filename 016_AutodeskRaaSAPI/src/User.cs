/*
 * Identity, contact, token and storage identifiers of the submitting user, attached to a
 * RenderInput as UserInfo and serialized with it. Each property is a plain get/set over a private
 * field with no checks. JavaScriptSerializer, which CreateRenderInput uses, writes every public
 * property whatever the DataMember attributes say.
 */
using System;
using System.Runtime.Serialization;


namespace Autodesk.RaaS.API
{
    public class User
    {
        /// <summary>
        /// String fields start null and EmailFlag false until assigned.
        /// </summary>
        string userid;
        string userMailAddress;
        string userName;

        bool emailFlag;
        string accessToken;
        string tokenSecret;
        string storageSourceId;
        string storageUcdId;
        string storageManifestId;
        string storageGalleryId;
        /// <summary>
        /// A plain int holding a UserType value, defaulting to Neon (1); any int is accepted,
        /// including ones outside UserType.
        /// </summary>
        int type = (int)UserType.Neon;

        [DataMember]
        public string UserID
        {
            get { return userid; }
            set { userid = value; }
        }
        [DataMember]
        public string UserMailAddress
        {
            get { return userMailAddress; }
            set { userMailAddress = value; }
        }
        [DataMember]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        [DataMember]
        public bool EmailFlag
        {
            get { return emailFlag; }
            set { emailFlag = value; }
        }
        /// <summary>
        /// AccessToken and TokenSecret are separate from the fields of the same name on
        /// Authentication; setting one does not change the other.
        /// </summary>
        [DataMember]
        public string AccessToken
        {
            get { return accessToken; }
            set { accessToken = value; }
        }
        [DataMember]
        public string TokenSecret
        {
            get { return tokenSecret; }
            set { tokenSecret = value; }
        }
        /// <summary>
        /// The four storage identifiers are opaque strings, stored and serialized as given.
        /// </summary>
        [DataMember]
        public string StorageSourceId
        {
            get { return storageSourceId; }
            set { storageSourceId = value; }
        }
        [DataMember]
        public string StorageUcdId
        {
            get { return storageUcdId; }
            set { storageUcdId = value; }
        }
        [DataMember]
        public string StorageManifestId
        {
            get { return storageManifestId; }
            set { storageManifestId = value; }
        }
        [DataMember]
        public string StorageGalleryId
        {
            get { return storageGalleryId; }
            set { storageGalleryId = value; }
        }
        [DataMember]
        public int Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }
}
