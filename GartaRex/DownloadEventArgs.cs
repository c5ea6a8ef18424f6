using System;
namespace GartaRex
{
    /// <summary>
    /// それASのやつにつかってるイベント引数
    /// </summary>
    public class DownloadEventArgs : EventArgs
    {
        /// <summary>
        /// Fields are readonly; instances are immutable after construction.
        /// </summary>
        private readonly string fileName;
        private readonly long readByte;
        private readonly long totalByte;

        /// <summary>
        /// それASで使うイベント引数を作成します。
        /// </summary>
        /// <param name="readByte">読み込みが完了したバイト数を指定します。</param>
        /// <param name="totalByte">1ファイルの総バイト数を指定します。</param>
        /// <param name="fileName">保存したファイルのフルパスを指定します。</param>
        public DownloadEventArgs(long readByte, long totalByte, string fileName)
        {
            this.readByte = readByte;
            this.totalByte = totalByte;
            this.fileName = fileName;
        }


        /// <summary>
        /// 読み込みが完了したバイト数を指定します。
        /// </summary>
        /// <param name="readByte">読み込みが完了したバイト数を指定します。</param>
        /// <param name="totalByte">1ファイルの総バイト数を指定します。</param>
        public DownloadEventArgs(long readByte, long totalByte) : this(readByte, totalByte, null) { }

        /// <summary>
        /// ダウンロードが完了したらtrueを返します。
        /// </summary>
        public bool Complete => readByte == totalByte;

        /// <summary>
        /// ダウンロードが終了したあと、保存したファイルの絶対パスを返します。
        /// </summary>
        public string FileName => fileName;

        /// <summary>
        /// 読み込みが終了したバイト数を返します。
        /// </summary>
        public long ReadByte => readByte;

        /// <summary>
		/// 1ファイルの総バイト数を返します。
		/// </summary>
		public long TotalByte => totalByte;
    }

}
