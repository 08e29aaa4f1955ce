/*
 * Maps file extensions to launch commands and opens a path with them. Do sorts the target into a
 * file, a folder, a URL-like string or a missing path. For files and folders it builds a context
 * menu from the matching Exec entries, runs the lone choice straight away when there is only one,
 * and otherwise shows the menu at the cursor. The command path "@system" means open the target
 * through the shell. Save and Load keep the list on disk with SoapFormatter, and Load replaces the
 * whole list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;

namespace SoulLinkMap
{
    /// <summary>
    /// ExecList
    /// ※拡張子による関連付けリスト
    /// </summary>
    [Serializable()]
    public class ExecList : List<Exec>, ICloneable
    {
        /// <summary>
        /// constractor[ExecList]
        /// </summary>
        public ExecList()
        {
            // The two built-in entries are ".*", the fallback for unlisted extensions, and
            // "folder", used for directories. Each opens the target through the shell.
            Exec exec = null;

            exec = new Exec();
            exec.Extension = ".*";
            exec.Commands.Add(new Command { CommandName = "システム関連付け(&S)", Path = "@system" });
            this.Add(exec);

            exec = new Exec();
            exec.Extension = "folder";
            exec.Commands.Add(new Command { CommandName = "システム関連付け(&S)", Path = "@system" });
            this.Add(exec);
        }

        /// <summary>
        /// Contains
        /// </summary>
        /// <param name="extension">拡張子リスト</param>
        /// <returns>true(存在する) false(存在しない)</returns>
        public bool Contains(string extension)
        {
            foreach (Exec exec in this)
            {
                // Whether an entry accepts an extension is decided by Exec.Contains.
                if (exec.Contains(extension)) { return true; }
            }

            return false;
        }

        /// <summary>
        /// Do
        /// ※指定ターゲットファイルのパス確認＆コンテキストメニューを動的生成して表示
        /// </summary>
        /// <param name="targetPath">ターゲットファイルのパス</param>
        public void Do(string targetPath)
        {
            ContextMenuStrip menu = null;
            ToolStripMenuItem menuItem = null;
            string extension = null;
            bool isDirectory = false;

            if (File.Exists(targetPath))
            {
                // Path.GetExtension includes the dot, for example ".txt", and gives an empty
                // string for a file with no extension.
                extension = Path.GetExtension(targetPath);
            }
            else if (Directory.Exists(targetPath))
            {
                isDirectory = true;
                extension = "folder";
            }
            else
            {
                // A path that doesn't exist on disk is still handed to the shell when it starts
                // with one of these schemes, compared case-insensitively; anything else only gets
                // a message.
                if (targetPath.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                    targetPath.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase) ||
                    targetPath.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ||
                    targetPath.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
                {
                    try { Process.Start(targetPath); }
                    catch (Exception)
                    {
                        MessageBox.Show("拡張子に関連付けられたアプリケーションがありません");
                    }
                }
                else
                {
                    MessageBox.Show(string.Format("ターゲットが存在しません。=> {0}", targetPath));
                }

                return;
            }

            if (!isDirectory)
            {
                // An extension no entry accepts falls back to ".*", but a directory always uses
                // "folder".
                if (this.Contains(extension) == false)
                {
                    extension = ".*";
                }
            }

            foreach (Exec exec in this)
            {
                if (exec.Contains(extension))
                {
                    if (menu == null)
                    {
                        //// コンテキストメニュー 生成
                        menu = new ContextMenuStrip();
                    }

                    foreach (Command command in exec.Commands)
                    {
                        // Commands with no path add no menu item. The item is labelled with
                        // CommandName, or with the file name of the path when CommandName is
                        // empty.
                        if (!string.IsNullOrEmpty(command.Path))
                        {
                            ////---------------------------------
                            //// 文脈メニュー生成
                            ////---------------------------------
                            string itemName = string.IsNullOrEmpty(command.CommandName) ? Path.GetFileName(command.Path) : command.CommandName;
                            menuItem = new ToolStripMenuItem(itemName);
                            System.Drawing.Icon icon = IconUtil.GetIcon(command.Path);
                            if (icon != null) { menuItem.Image = icon.ToBitmap(); }

                            // With no parameters the target is passed in double quotes as the only
                            // argument.
                            if (command.Parameters.Count == 0)
                            {
                                menuItem.Click +=
                                    delegate (object s, EventArgs e)
                                    {
                                        if (command.Path.Equals("@system", StringComparison.OrdinalIgnoreCase))
                                        {
                                            try { Process.Start(targetPath); }
                                            catch (Exception)
                                            {
                                                MessageBox.Show("拡張子に関連付けられたアプリケーションがありません");
                                            }

                                        }
                                        else
                                        {
                                            string args = "\"" + targetPath + "\"";
                                            Process proc = new Process();
                                            proc.StartInfo.FileName = command.Path;
                                            proc.StartInfo.Arguments = args;
                                            try { proc.Start(); }
                                            catch (Exception)
                                            {
                                                MessageBox.Show("アプリケーションを起動できません。[アプリケーションパス等を確認下さい。]");
                                            }
                                        }
                                    };
                            }
                            else if (command.Parameters.Count == 1)
                            {
                                menuItem.Click +=
                                    delegate (object s, EventArgs e)
                                    {
                                        if (command.Path.Equals("@system", StringComparison.OrdinalIgnoreCase))
                                        {
                                            try { Process.Start(targetPath); }
                                            catch (Exception)
                                            {
                                                MessageBox.Show("拡張子に関連付けられたアプリケーションがありません");
                                            }

                                        }
                                        else
                                        {
                                            // With exactly one parameter, that parameter's
                                            // Argument builds the command line from the target
                                            // path.
                                            string args = command.Parameters[0].Argument(targetPath);

                                            Process proc = new Process();
                                            proc.StartInfo.FileName = command.Path;
                                            proc.StartInfo.Arguments = args;
                                            try { proc.Start(); }
                                            catch (Exception)
                                            {
                                                MessageBox.Show("アプリケーションを起動できません。[アプリケーションパス等を確認下さい。]");
                                            }
                                        }
                                    };
                            }
                            else
                            {
                                // With two or more parameters, each one becomes a sub-item that
                                // starts the same program with its own arguments.
                                foreach (CommandParameter param in command.Parameters)
                                {
                                    ToolStripMenuItem subMenuItem = new ToolStripMenuItem(param.ParameterName);
                                    subMenuItem.Click += 
                                        delegate (object s, EventArgs e) {
                                            if (command.Path.Equals("@system", StringComparison.OrdinalIgnoreCase))
                                            {
                                                try { Process.Start(targetPath); }
                                                catch (Exception)
                                                {
                                                    MessageBox.Show("拡張子に関連付けられたアプリケーションがありません");
                                                }

                                            }
                                            else
                                            {
                                                string args = param.Argument(targetPath);
                                                Process proc = new Process();
                                                proc.StartInfo.FileName = command.Path;
                                                proc.StartInfo.Arguments = args;
                                                try { proc.Start(); }
                                                catch (Exception)
                                                {
                                                    MessageBox.Show("アプリケーションを起動できません。[アプリケーションパス等を確認下さい。]");
                                                }
                                            }
                                        };

                                    menuItem.DropDownItems.Add(subMenuItem);
                                }
                            }

                            menu.Items.Add(menuItem);
                        }
                    }
                }
            }

            if (menu != null)
            {
                // A single choice runs at once. One item with no sub-items is clicked; one item
                // holding exactly one sub-item clicks that sub-item. Anything else shows the menu.
                if (menu.Items.Count == 1)
                {
                    ToolStripMenuItem menuItemSingle = menu.Items[0] as ToolStripMenuItem;
                    if (menuItemSingle.DropDownItems.Count == 0)
                    {
                        menuItemSingle.PerformClick();
                        return;
                    }
                    else if (menuItemSingle.DropDownItems.Count == 1)
                    {
                        menuItemSingle.DropDownItems[0].PerformClick();
                        return;
                    }
                }

                menu.Show(Cursor.Position);
            }
            else
            {
                // When no entry matched, the shell opens the target directly.
                try { Process.Start(targetPath); }
                catch (Exception)
                {
                    MessageBox.Show("拡張子に関連付けられたアプリケーションがありません");
                }
            }
        }

        #region ICloneable メンバ

        /// <summary>
        /// Assign　
        /// ※より下位のオブジェクトに情報を複製
        /// </summary>
        /// <param name="target">複製先</param>
        public virtual void Assign(ExecList target)
        {
            // The target's contents, including the two built-in entries from its constructor, are
            // discarded and replaced by clones.
            target.Clear();
            foreach (Exec exec in this) { target.Add((Exec)exec.Clone()); }
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>複製したオブジェクト</returns>
        public virtual object Clone()
        {
            // The constructor adds the built-in entries, but Assign clears them, so the copy holds
            // only this list's entries.
            ExecList newObject = new ExecList();
            this.Assign(newObject);
            return newObject;
        }

        #endregion

        /// <summary>
        /// Save
        /// ※ファイルに保存.
        /// </summary>
        /// <param name="filename">filename</param>
        public void Save(string filename)
        {
            SoapFormatter sf = new SoapFormatter();

            // FileMode.Create replaces any existing file, and errors from opening or serializing
            // reach the caller.
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                sf.Serialize(fs, this);
            }
        }

        /// <summary>
        /// Load
        /// ※ファイルから読み込み.
        /// </summary>
        /// <param name="filename">filename</param>
        public void Load(string filename)
        {
            if (File.Exists(filename))
            {
                SoapFormatter sf = new SoapFormatter();

                using (FileStream fs = new FileStream(filename, FileMode.Open))
                {
                    try
                    {
                        ExecList wkSrcObject = (ExecList)sf.Deserialize(fs);
                        // The loaded list replaces this one completely. A missing file, or content
                        // that fails to deserialize or cast, leaves it unchanged.
                        wkSrcObject.Assign(this);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

    }
}
