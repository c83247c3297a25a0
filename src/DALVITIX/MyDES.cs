using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace DALVITIX
{
    class MyDES
    {
        /// <summary>DESのIVプロパティ（8バイト）</summary>
        private const string IVStr = "PLACEHLD";

        #region Encryptメソッド

        /// <summary>
        /// 文字列を渡し、それを暗号文に変換し、Base64文字列で返す
        /// </summary>
        /// <param name="originalString">暗号化する文字列</param>
        /// <returns>暗号化された文字列</returns>
        public static string Encrypt(string originalString)
        {
            // バッファにセットするためにバイト配列型に変換
            byte[] bIV = System.Text.Encoding.ASCII.GetBytes(IVStr);

            if (String.IsNullOrEmpty(originalString))
            {
                return "";
            }
            // 暗号化に利用するDESCryptoServiceProviderクラスを作成
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // 暗号文を受け取るストリーム
            MemoryStream memStream = new MemoryStream();
            // 書き込み用ストリームを作成
            CryptoStream crptStream = new CryptoStream(memStream, des.CreateEncryptor(bIV, bIV), CryptoStreamMode.Write);
            // ストリームに書き込むためのクラスを取得
            StreamWriter strmWriter = new StreamWriter(crptStream);
            strmWriter.Write(originalString);
            // バッファをクリアにし、すべてのデータをストリームに書き込ませる
            strmWriter.Flush();
            crptStream.FlushFinalBlock();
            strmWriter.Flush();

            // バイナリ型に書いた暗号文をBase64文字列に変換
            return System.Convert.ToBase64String(
                memStream.GetBuffer(), 0, (int)memStream.Length);
        }
        #endregion

        #region Decryptメソッド

        /// <summary>
        /// 暗号文を暗号化する前の文字列Base64文字列から元の文字列に変換
        /// </summary>
        /// <param name="cryptedString">暗号文</param>
        /// <returns>暗号文を暗号化する前の文字列</returns>
        public static string Decrypt(string cryptedString)
        {
            // DESCryptoServiceProviderクラスに渡すためにバイト配列型に変換
            // IVは暗号化と同じ文字列
            byte[] bIV = System.Text.Encoding.ASCII.GetBytes(IVStr);

            if (String.IsNullOrEmpty(cryptedString))
            {
                return "";
            }
            // 暗号化で使用したクラスと同じクラスを生成する
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // 変数を復号化するためのクラスに渡す
            MemoryStream memStream = new MemoryStream(
                Convert.FromBase64String(cryptedString));
            // 読み込み用ストリーム
            CryptoStream crptStream = new CryptoStream(memStream, des.CreateDecryptor(bIV, bIV), CryptoStreamMode.Read);
            // ストリームから読み込むためのクラスを取得
            StreamReader strmReader = new StreamReader(crptStream);
            return strmReader.ReadToEnd();
        }
        #endregion
    }
}
