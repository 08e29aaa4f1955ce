/*
 * Holds two ExternalCommmand settings as a serializable object, one for files and one for folders,
 * and declares both ICallExternalCommand and ICloneable.
 */
#region Using
using System;
#endregion

namespace SoulLinkMap
{
    [Serializable]
    public class BusinessExternalCommand : ICallExternalCommand, ICloneable
    {
        #region プロパティ
        /// <summary>
        /// Command settings for file targets; the auto-property stores whatever is assigned,
        /// including null.
        /// </summary>
        public ExternalCommmand FileExternalCommand {
            get;
            set;
        }

        public ExternalCommmand FolderExternalCommand {
            get;
            set;
        }
        #endregion

        #region データの複製
        public object Clone()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
