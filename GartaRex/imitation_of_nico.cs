/*
 * Wraps a video site's mylist web API and slices a thumbnail strip into icons. All five API
 * methods send the shared session cookie Utility.pubcookie. The four write-style calls and
 * getMyList also take a token, which they append to the form body. Each method follows the same
 * path: build a URL, try the request up to five times one second apart, then parse the JSON reply
 * into a Mylist, a dynamic value or an ok flag. The group id "deflist" switches every item
 * endpoint from the mylist form to the deflist form. Exceptions are swallowed and returned as null
 * or false.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

namespace GartaRex
{
    /// <summary>
    /// マイリスト関連クラス
    /// </summary>
    public static class nicomovie
    {
        /// <summary>
        /// マイリスト情報を取得する
        /// </summary>
        /// <returns>
        /// Mylistクラス
        /// </returns>
        public static Mylist getMyListGroup()
        {
            // Any exception from the request or from deserialization lands in the catch below and
            // becomes null, so a network failure and a malformed reply look the same to callers.
            try
            {
                string url = "http://www.nicovideo.jp/api/mylistgroup/list";
                string status = "";
                string resp = "";
                // Up to five attempts, one second apart, stopping early once the body is non-empty
                // and status is not ServiceUnavailable. If all five fail, resp keeps the last
                // attempt's text, which may still be non-empty and is then parsed.
                for (int n = 0; n < 5; n++)
                {
                    // status is passed by ref so the loop test can see this call's outcome.
                    resp = Utility.GetResponseText(url, Utility.pubcookie, Int32.MaxValue, ref status);
                    if (!string.IsNullOrEmpty(resp) && status != "ServiceUnavailable")
                    {
                        break;
                    }

                    // デバックストリーム2
                    Console.WriteLine("mylistgroup:" + status);
                    System.Threading.Thread.Sleep(1000);
                }

                // An empty reply after every attempt falls through to the final return null.
                if (!string.IsNullOrEmpty(resp))
                {
                    // DataContractJsonSerializer maps the JSON keys mylistgroup and status onto
                    // Mylist's DataMember properties by name, and a missing key leaves its
                    // property null.
                    var serializer =
                        new DataContractJsonSerializer(typeof(Mylist));
                    var ms = new MemoryStream(Encoding.UTF8.GetBytes(resp));
                    return (Mylist)serializer.ReadObject(ms);
                }
            }
            catch
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// マイリスト情報を取得する
        /// </summary>
        /// <param name="groupid">マイリストグループID</param>
        /// <returns>
        /// mylistitemの内容
        /// </returns>
        public static System.Object getMyList(string groupid, string token)
        {
            try
            {
                // Only "deflist" selects the deflist endpoint. Any other id, such as "123", gives
                // .../api/mylist/list.
                string url = 
                    "http://www.nicovideo.jp/api/" 
                    + ((groupid == "deflist") ? "def" : "my") 
                    + "list/list";
                string status = "";
                string resp = "";
                // The default list takes only the token, while a named group also needs group_id,
                // for example "group_id=123&token=abc".
                string data = 
                    (groupid == "deflist") ? 
                    string.Format("token={0}", token) 
                    : string.Format("group_id={0}&token={1}", groupid, token);
                for (int n = 0; n < 5; n++)
                {
                    resp = Utility.PostData(url, data, System.Text.Encoding.UTF8, Utility.pubcookie, "http://www.nicovideo.jp/my/mylist");
                    if (!string.IsNullOrEmpty(resp) && status != "ServiceUnavailable")
                    {
                        break;
                    }

                    // デバックストリーム2
                    Console.WriteLine("mylistgroup:" + status);
                    System.Threading.Thread.Sleep(1000);
                }

                if (!string.IsNullOrEmpty(resp))
                {
                    // The reply is parsed dynamically, and only its mylistitem member is returned,
                    // typed as System.Object, so callers must know its shape.
                    var dyn = Codeplex.Data.DynamicJson.Parse(resp);
                    if (dyn.IsDefined("mylistitem"))
                    {
                        return dyn["mylistitem"];
                    }
                }
            }
            catch
            {
                // An exception gives null, the same as a reply without mylistitem.
                return null;
            }

            return null;
        }

        /// <summary>
        /// マイリストの項目を移動します
        /// </summary>
        /// <param name="groupid_from">
        /// 移動元マイリストグループID
        /// </param>
        /// <param name="groupid_to">
        /// 移動先マイリストグループID
        /// </param>
        /// <param name="id">
        /// id番号
        /// </param>
        /// <returns>
        /// 成功したらTrue
        /// </returns>
        public static bool moveMyList(string groupid_from, string groupid_to, string[] id, string token)
        {
            try
            {
                // The endpoint follows the source group, not the target.
                string url =
                    "http://www.nicovideo.jp/api/"
                    + ((groupid_from == "deflist") ? "def" : "my")
                    + "list/move";
                string status = "";
                string resp = "";
                // Builds one id_list[0][] pair per id. For ids {"a","b"} the result is
                // "id_list[0][]=a&id_list[0][]=b".
                StringBuilder idParams = new StringBuilder();
                foreach (string itemId in id)
                {
                    // The separator goes only between items, so the joined string has no leading
                    // "&".
                    if (idParams.Length != 0)
                    {
                        idParams.Append("&");
                    }

                    idParams.AppendFormat("id_list[0][]={0}", itemId);
                }

                // With an empty id array, idParams is empty and the body gets two adjacent "&"
                // characters before token.
                string data =
                    (groupid_from == "deflist") ? 
                    string.Format(
                        "target_group_id={0}&{1}&token={2}", 
                        groupid_to, 
                        idParams.ToString(), 
                        token
                    )
                    : string.Format(
                        "group_id={0}&target_group_id={1}&{2}&token={3}", 
                        groupid_from, 
                        groupid_to, 
                        idParams.ToString(), 
                        token
                    );
                for (int n = 0; n < 5; n++)
                {
                    resp = Utility.PostData(url, data, System.Text.Encoding.UTF8, Utility.pubcookie, "http://www.nicovideo.jp/my/mylist");
                    if (!string.IsNullOrEmpty(resp) && status != "ServiceUnavailable")
                    {
                        break;
                    }

                    // デバックストリーム2
                    Console.WriteLine("mylistgroup:" + status);
                    System.Threading.Thread.Sleep(1000);
                }

                if (!string.IsNullOrEmpty(resp))
                {
                    var dyn = Codeplex.Data.DynamicJson.Parse(resp);
                    if (dyn.IsDefined("status"))
                    {
                        // The result is true only when status equals "ok". Any other status, a
                        // missing status, an empty reply or an exception gives false.
                        return dyn["status"] == "ok";
                    }
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// マイリストに項目を追加します。
        /// </summary>
        /// <param name="groupid">
        /// 追加先マイリストグループID
        /// </param>
        /// <returns>
        /// 成功したらTrue
        /// </returns>
        public static bool addMyListItems(string groupid, string id, string token)
        {
            try
            {
                string url =
                    "http://www.nicovideo.jp/api/"
                    + ((groupid == "deflist") ? "def" : "my")
                    + "list/add";
                string status = "";
                string resp = "";

                // For the default list the group_id prefix is left out. For groupid "42", id "x1"
                // and token "t" the body is
                // "group_id=42&item_type=0&item_id=x1&description=&token=t".
                string data =
                    ((groupid == "deflist") ?
                    ""
                    : string.Format("group_id={0}&", groupid))
                    + string.Format("item_type=0&item_id={0}&description=&token={1}", id, token);
                for (int n = 0; n < 5; n++)
                {
                    resp = Utility.PostData(url, data, System.Text.Encoding.UTF8, Utility.pubcookie, "http://www.nicovideo.jp/my/mylist");
                    if (!string.IsNullOrEmpty(resp) && status != "ServiceUnavailable")
                    {
                        break;
                    }

                    // デバックストリーム2
                    Console.WriteLine("mylistgroup:" + status);
                    System.Threading.Thread.Sleep(1000);
                }

                if (!string.IsNullOrEmpty(resp))
                {
                    var dyn = Codeplex.Data.DynamicJson.Parse(resp);
                    if (dyn.IsDefined("status"))
                    {
                        return dyn["status"] == "ok";
                    }
                }
            }
            catch
            {
                // Any exception reports failure.
                return false;
            }

            return false;
        }

        /// <summary>
        /// マイリストグループを追加・更新・削除します。
        /// </summary>
        /// <param name="item">
        /// MylistGroupクラスのオブジェクト
        /// </param>
        /// <returns>
        /// 成功したらTrue
        /// </returns>
        public static bool UpdateMyList(MylistGroup item, string ope, string token)
        {
            try
            {
                // ope becomes the last path segment. The branches below handle "add", "update" and
                // "delete".
                string url = "http://www.nicovideo.jp/api/mylistgroup/" + ope;
                string status = "";
                string resp = "";
                string data = "";
                // update and delete identify the group by its id, while add sends no id.
                if (ope == "update" || ope == "delete")
                {
                    data = string.Format("group_id={0}", item.id);
                }

                // add and update send the group's fields. For update, "&" is inserted first to
                // join them to the group_id pair.
                if (ope == "add" || ope == "update")
                {
                    if (ope == "update")
                    {
                        data += "&";
                    }

                    // name and description are free text and are URL-encoded. The public flag,
                    // sort and icon values are formatted as they are.
                    data += string.Format(
                        "name={0}&description={1}&public={2}&default_sort={3}&icon_id={4}",
                        System.Web.HttpUtility.UrlEncode(item.name),
                        System.Web.HttpUtility.UrlEncode(item.description),
                        item.@public,
                        item.sort_order,
                        item.icon_id
                    );
                }

                // The token always comes with a leading "&". delete gives "group_id=5&token=t",
                // add gives "name=...&icon_id=...&token=t", and any other ope value leaves the
                // body as just "&token=t".
                data += string.Format("&token={0}", token);
                for (int n = 0; n < 5; n++)
                {
                    resp = Utility.PostData(url, data, System.Text.Encoding.UTF8, Utility.pubcookie, "http://www.nicovideo.jp/my/mylist");
                    if (!string.IsNullOrEmpty(resp) && status != "ServiceUnavailable")
                    {
                        break;
                    }

                    // デバックストリーム2
                    Console.WriteLine("mylistgroup:" + status);
                    System.Threading.Thread.Sleep(1000);
                }

                if (!string.IsNullOrEmpty(resp))
                {
                    // As in the other write calls, success means the reply's status is "ok".
                    var dyn = Codeplex.Data.DynamicJson.Parse(resp);
                    if (dyn.IsDefined("status"))
                    {
                        return dyn["status"] == "ok";
                    }
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// 公式ニコ動のサムネイルみたいに画像を縦で分割します
        /// </summary>
        /// <param name="iml">
        /// ImageListクラスのオブジェクト
        /// </param>
        /// <param name="namebase">
        /// 増殖されるImageList内の画像キーの名前の基底文字列
        /// </param>
        /// <param name="img">
        /// Imageクラスのオブジェクト
        /// </param>
        public static void cutImage(
            System.Windows.Forms.ImageList iml, 
            string namebase, 
            System.Drawing.Image img)
        {
            // top is the source row where the current tile starts, and cnt is the tile index used
            // in its key.
            int top = 0;
            int cnt = 0;
            // A null image adds nothing to the list.
            if (img == null)
            {
                return;
            }

            // Each step moves down 0xe + 9 = 23 rows while a tile is 0x12 = 18 rows high, so 5
            // rows between tiles are skipped. With height 50, tops are 0, 23 and 46, giving keys
            // namebase0 to namebase2. The last tile's source area reaches past the image's bottom.
            for (; top < img.Height; top += 0xe + 9, cnt++)
            {
                // Each tile gets its own 18x18 bitmap, which is handed to the image list and not
                // disposed here.
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(0x12, 0x12);
                using (
                    System.Drawing.Graphics g
                    = System.Drawing.Graphics.FromImage(bmp)
                )
                {
                    // The region read from the strip at the current top.
                    System.Drawing.Rectangle SrcArea
                        = new System.Drawing.Rectangle(0, top, 0x12, 0x12);
                    // The whole of the new bitmap at its origin.
                    System.Drawing.Rectangle DestArea
                        = new System.Drawing.Rectangle(0, 0, 0x12, 0x12);
                    // Source and destination are both 18x18 in pixel units, so the tile is copied
                    // at the same size with no scaling.
                    g.DrawImage(
                        img,
                        DestArea,
                        SrcArea,
                        System.Drawing.GraphicsUnit.Pixel
                    );
                }
                // The key is the base name plus the tile index, so tiles keep top-to-bottom order
                // in their names.
                iml.Images.Add(namebase + cnt.ToString(), bmp);
            }
        }
    }

    /// <summary>
    /// マイリスト情報格納用のクラス
    /// </summary>
    [DataContract]
    public class Mylist
    {
        /// <summary>
        /// よくわからないけどマイリスト情報らしい
        /// </summary>
        [DataMember]
        public MylistGroup[] mylistgroup { get; set; }

        /// <summary>
        /// 実行結果らしい
        /// </summary>
        [DataMember]
        public string status { get; set; }
    }
}
