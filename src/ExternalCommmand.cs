/*
 * Serializable holder for one external command: a display name, an executable path, a parameter
 * string and a CommandParameterList, each exposed through a plain property.
 */
#region Using
using System;
#endregion


namespace SoulLinkMap
{
    [Serializable()]
    public class ExternalCommmand : ICloneable
    {
        #region フィールド
        protected string _commandName;
        protected string _executeFilePath;
        protected string _parameter;
        protected CommandParameterList _paramValues;
        #endregion

        #region プロパティ
        public string CommandName
        {
            get{
                return _commandName;
            }

            // The setters store values as given, with no validation, and null is accepted.
            set {
                _commandName = value;
            }
        }

        public string ExecuteFilePath
        {
            get {
                return _executeFilePath;
            }

            set {
                _executeFilePath = value;
            }
        }

        public string Parameter
        {
            get {
                return _parameter;
            }

            set {
                _parameter = value;
            }
        }

        /// <summary>
        /// No setter, so only this class or a subclass can assign the underlying field.
        /// </summary>
        public CommandParameterList ParamValues
        {
            get {
                return _paramValues;
            }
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
