/*
 * Provides string operations measured in Shift-JIS bytes rather than UTF-16 chars, so ASCII
 * characters count as one position and most full-width characters count as two. Each method except
 * Strings encodes its input to Shift-JIS, edits the resulting byte list using 1-based byte
 * positions, and decodes the edited bytes back into a string. Strings instead splits the input by
 * .NET char.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SoulLinkMap
{
    //文字列を操作するためのStringメソッド
    //いくつか実装したので多くのメソッドが名前を被っているが提供する機能はすべて違うので問題ない。

    // Stringのメソッドを使用すると1バイト文字を2バイト文字だとみなして操作してしまうらしいので自前で実装しました。
    /// <summary>
    /// 文字列用のメソッドが定義されているクラス。
    /// </summary>
    internal class StringUtil
    {
        //文字列の長さを返す
        public static int Length(string strData)
        {
            //バイトで取得するためにシフトJISにエンコードして文字列長を取得
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift-JIS");
            // The ArrayList is used only for its Count, which equals the encoded byte length: "aあ"
            // gives 3.
            System.Collections.ArrayList strDataList =
              new System.Collections.ArrayList(sjisEnc.GetBytes(strData));
            return strDataList.Count;

        }

        //文字列の一部を切り出したい場合に使用します。
        //第一引数…文字列(string strData)　この文字列を切り出す
        //第二引数…開始位置(int startIndex)　上記で指定した文字列から切り出す際の開始位置を指定
        //第三引数…切り出す長さ　第二引数で指定する位置から文字列を何個切り出すか指定※バイト
        /// <summary>
        /// 文字列を指定して文字列の一部を切り出します。
        /// </summary>
        /// <param name="strData">切り出し対象文字列</param>
        /// <param name="startIndex">切り出し開始場所</param>
        /// <param name="iLength">切り出す長さ</param>
        public static string SubString(string strData, int startIndex, int iLength)
        {
            //切り取った文字列
            string strCutData = "";
            //シフトJISにエンコードして切り取る
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift-JIS");
            System.Collections.ArrayList strDataList =
              new System.Collections.ArrayList(sjisEnc.GetBytes(strData));
            byte[] buffer = null;
            buffer = new byte[iLength];
            // startIndex is 1-based and iLength is in bytes, so "aあb" with 2 and 2 copies the
            // second and third bytes and returns "あ". GetRange throws if startIndex is below 1 or
            // the range runs past the encoded bytes.
            strDataList.GetRange((startIndex - 1), iLength).CopyTo(buffer);
            //シフトJISを通常の文字列に変換して返す。
            strCutData = sjisEnc.GetString(buffer);
            return strCutData;

        }

        //文字列の一部を削除したい場合使用します。
        //第一引数…文字列(string strData)　この文字列の一部を削除する。
        //第二引数…削除を開始する位置(int startIndex)　第一引数で指定した文字列から削除する場所を指定する。指定する数は1列構成でカウントする。(半角・全角両対応)
        //第三引数…削除する長さ(int iLength)　　バイト数※半角全角関係ないので丁度列数と等しい
        /// <summary>
        /// 文字列を指定して文字列の一部を削除します。
        /// </summary>
        /// <param name="strData">削除対象文字列</param>
        /// <param name="startIndex">削除開始場所</param>
        /// <param name="iLength">削除する長さ</param>
        public static string Remove(string strData, int startIndex, int iLength)
        {
            //削除した後の文字列
            string strRemoveData = "";
            //シフトJISにエンコードして切り取る
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift-JIS");
            System.Collections.ArrayList strDataList =
              new System.Collections.ArrayList(sjisEnc.GetBytes(strData));
            byte[] buffer = null;
            // Sized to the byte count left after removal, which matches the list once RemoveRange
            // runs: "abcd" with 2 and 2 leaves "ad".
            buffer = new byte[Length(strData) - iLength];
            //元の文字列から削除対象位置の文字列を削除
            strDataList.RemoveRange((startIndex - 1), iLength);
            //削除後の文字列を取得
            strDataList.CopyTo(buffer);
            //シフトJISを通常の文字列に変換して返す。
            strRemoveData = sjisEnc.GetString(buffer);

            return strRemoveData;
        }

        //文字列を挿入したい場合使用します。
        //第一引数…文字列(string strData)　この文字列の一部を挿入する。
        //第二引数…挿入を開始する位置(int startIndex)　第一引数で指定した文字列から挿入する場所を指定する。指定する数は1列構成でカウントする。(半角・全角両対応)
        //第三引数…挿入する文字列(string insertData) 　第一引数で指定した文字列から第二引数で指定した場所に挿入する文字列を指定する。
        /// <summary>
        /// 文字列を指定して文字列の一部を挿入する文。
        /// </summary>
        /// <param name="strData">挿入対象文字列</param>
        /// <param name="startIndex">挿入開始場所</param>
        /// <param name="insertData">挿入する文字</param>
        public static string Insert(string strData, int startIndex, string insertData)
        {
            //挿入した後の文字列
            string strInsertData = "";
            //シフトJISにエンコードして切り取る
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift-JIS");
            System.Collections.ArrayList strDataList =
              new System.Collections.ArrayList(sjisEnc.GetBytes(strData));
            System.Collections.ArrayList insertDataList =
              new System.Collections.ArrayList(sjisEnc.GetBytes(insertData));
            byte[] buffer = null;
            byte[] insertBuffer = null;
            // Sized to the sum of both byte counts, so the combined list fits exactly.
            buffer = new byte[Length(strData) + Length(insertData)];
            int insertLength = Length(insertData);
            insertBuffer = new byte[insertLength];
            insertDataList.CopyTo(insertBuffer);
            int insertCount = 0;
            //挿入する文字列の最大値分挿入
            //指定するstartIndexがintでbyteは使用出来ない為覚悟しておいてください。
            for (int i = startIndex - 1; i < startIndex + insertBuffer.Length - 1; i++)
            {
                // Each byte goes into the slot after the previous one, which keeps the order: "ad"
                // with 2 and "bc" inserts b at index 1, then c at index 2, giving "abcd". A
                // startIndex of the byte length plus 1 appends.
                strDataList.Insert(i, insertBuffer.GetValue(insertCount));
                insertCount++;
            }
            //挿入後の文字列を取得
            strDataList.CopyTo(buffer);
            //シフトJISを通常の文字列に変換して返す。
            strInsertData = sjisEnc.GetString(buffer);

            return strInsertData;
        }

        //配列を作成の引数で指定した長さにします。(半角・全角両対応)
        //第一引数…固定長に設定する変数(string strData)　この変数の長さを指定した長さに整形する。
        //第二引数…何バイトで固定長にするか(int maxLength)　第一引数で指定した変数をバイト数で指定したバイト数に変更する。
        //第三引数…文字列の出力形式(string paddingString)　固定長文字列に挿入したい文字列をString型で指定してください。
        /// <summary>
        /// 固定長文字列を作成します。
        /// </summary>
        /// <param name="strData">対象文字列</param>
        /// <param name="maxLength">最大文字数</param>
        /// <param name="paddingString">空白に埋めうる記号等</param>
        public static string PadRight(string strData, int maxLength, string paddingString)
        {
            //固定長の文字列
            string strPadding = "";
            //シフトJISにエンコードして切り取る
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift-JIS");
            System.Collections.ArrayList strDataList =
              new System.Collections.ArrayList(sjisEnc.GetBytes(strData));
            byte[] buffer = null;
            buffer = new byte[maxLength];
            //指定した長さになるまで繰り返す
            for (int i = 0; i < maxLength; i++)
            {
                // Copies the first maxLength bytes and fills any remaining slots with the padding
                // char, so "ab" with 4 and "*" gives "ab**", and longer input is cut to maxLength
                // bytes. char.Parse needs a one-character paddingString and runs only when padding
                // is needed; the byte cast keeps only the char's low byte.
                if (i < strDataList.Count)
                {
                    //指定した長さになるまで元データの値を入れる。
                    buffer[i] = (byte)strDataList[i];
                }
                else
                {
                    //指定した長さまで足りない場合はpaddingStringの値をbyteに変換して格納
                    buffer[i] = (byte)char.Parse(paddingString);
                }
            }

            //固定長にしたデータをシフトJISを通常の文字列に変換して返す。
            strPadding = sjisEnc.GetString(buffer);
            return strPadding;
        }

        public static string[] Strings(string target)
        {
            // Splits the input into one string per UTF-16 char, not per Shift-JIS byte: "abc"
            // gives "a", "b", "c", and a surrogate pair becomes two entries.
            string[] strings = new string[target.Length];
            char[] chars = target.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                strings[i] = chars[i].ToString();
            }
            return strings;
        }


    }

}
