/*
 * A list of SearchPattern rules with two Exists checks, one on a directory's name and one on a
 * file's name. Both walk the patterns in order, skip those with a null or blank value, and return
 * true at the first pattern that matches; a regex pattern matches case-sensitively, while a plain
 * pattern compares upper-cased text, either whole or as a substring. They differ on an empty list:
 * no directory is found, while every named file is.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System;

namespace SoulLinkMap
{
    /// <summary>
    /// 検索パターン
    /// </summary>
    [Serializable]
    public class SearchPatternList : List<SearchPattern>
    {

        public SearchPatternList() : 
            base()
        {
        }
        /// <summary>
        /// Copies the given items into a new list; the SearchPattern objects themselves are shared
        /// with the source, and a null source throws.
        /// </summary>
        public SearchPatternList(IEnumerable<SearchPattern> list) :
            base(list)
        {
        }
        /// <summary>
        /// ディレクトリの存在チェック
        /// </summary>
        /// <param name="hDirInfo"></param>
        /// <returns></returns>
        public bool Exists(DirectoryInfo hDirInfo)
        {
            bool result = false;
            if(hDirInfo == null)
            {
                return result;
            }
            if(string.IsNullOrEmpty(hDirInfo.Name))
            {
                return result;
            }

            // Each pattern overwrites result, but the loop breaks on the first true, so result
            // ends true only if some pattern matched; with no patterns it stays false.
            foreach (SearchPattern searchpattern in this)
            {
                if (searchpattern.ParameterValue != null && !string.IsNullOrEmpty(searchpattern.ParameterValue.Trim()))
                {
                    if (searchpattern.DoRegex)
                    {
                        try
                        {
                            // Built with default options, so matching is case-sensitive and
                            // unanchored: 'bin' matches 'cabinet' but not 'Bin'. An invalid
                            // pattern throws here and is passed over by the empty catch, leaving
                            // result false from earlier patterns.
                            Regex regex = new Regex(searchpattern.ParameterValue);
                            Match m = regex.Match(hDirInfo.Name);
                            result = m.Success;

                            if (result) { break; };
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // Both sides are upper-cased, so 'obj' with MatchOfPart matches
                        // 'MyObjects' ('MYOBJECTS' contains 'OBJ'), and without it matches 'Obj'
                        // or 'OBJ' but not 'MyObjects'.
                        string parameterValue = searchpattern.ParameterValue.ToUpper();
                        if (searchpattern.MatchOfPart)
                        {
                            result = hDirInfo.Name.ToUpper().Contains(parameterValue);
                        }
                        else
                        {
                            result = hDirInfo.Name.ToUpper().Equals(parameterValue);
                        }
                        if (result)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// ファイルの存在チェック
        /// </summary>
        /// <param name="finfo"></param>
        /// <returns></returns>
        public bool Exists(FileInfo finfo)
        {
            bool result = false;

            // null/空文字のチェック
            if (finfo == null)
            {
                return result;
            }
            if (string.IsNullOrEmpty(finfo.Name))
            {
                return result;
            }
            // Unlike the directory check, an empty list accepts every file with a name; a
            // non-empty list whose values are all blank still returns false.
            if (this.Count.Equals(0))
            {
                return true;
            }

            foreach (SearchPattern searchpattern in this)
            {
                if (searchpattern.ParameterValue != null && !string.IsNullOrEmpty(searchpattern.ParameterValue.Trim()))
                {
                    if (searchpattern.DoRegex)
                    {
                        try
                        {
                            // Same rules as the directory check: case-sensitive, unanchored, and
                            // an invalid pattern is skipped without affecting the result.
                            Regex regex = new Regex(searchpattern.ParameterValue);
                            Match m = regex.Match(finfo.Name);
                            result = m.Success;

                            if (result) { break; };
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        string parameterValue = searchpattern.ParameterValue.ToUpper();
                        if (searchpattern.MatchOfPart)
                        {
                            result = finfo.Name.ToUpper().Contains(parameterValue);
                        }
                        else
                        {
                            result = finfo.Name.ToUpper().Equals(parameterValue);
                        }
                        if (result)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }
    }
}
