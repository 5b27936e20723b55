/*
 * Keeps one settings object for each derived type T in a static field, and reads and writes it as
 * XML at the path the derived class returns. Current loads it on first use. LoadAsync replaces it
 * with a fresh read done on a worker thread. Save writes Current, loading it first if nothing has
 * been read yet. A missing file gives a new T.
 */
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Evreren.Library.Config
{
    /// <summary>
    /// XMLファイルに保存する設定の基底クラス
    /// </summary>
    /// <typeparam name="T">設定の型</typeparam>
    public abstract class ConfigBase<T> where T : ConfigBase<T>, new()
    {
        private static T current;

        /// <summary>
        /// 現在の設定。初めて使うときにファイルから読み込む
        /// </summary>
        public static T Current => current ??= Load();

        /// <summary>
        /// 設定を保存するファイルのパスを返す
        /// </summary>
        public abstract string GetFilePath();

        /// <summary>
        /// ファイルから設定を読み直す
        /// </summary>
        public static async Task LoadAsync()
        {
            current = await Task.Run(Load);
        }

        /// <summary>
        /// 現在の設定をファイルに書き込む
        /// </summary>
        public static void Save()
        {
            using var stream = File.Create(Current.GetFilePath());
            new XmlSerializer(typeof(T)).Serialize(stream, Current);
        }

        /// <summary>
        /// ファイルから設定を読む。ファイルが無ければ初期値を返す
        /// </summary>
        private static T Load()
        {
            // GetFilePath is an instance method, so a throwaway T is made only to ask for the
            // path.
            var path = new T().GetFilePath();
            if (!File.Exists(path))
            {
                return new T();
            }

            using var stream = File.OpenRead(path);
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
