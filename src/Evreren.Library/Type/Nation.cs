/*
 * Lists the houses a side can belong to; every member except None has a Japanese display name in a
 * Description attribute.
 */
using System.ComponentModel;

namespace Evreren.Library.Type
{
    /// <summary>
    /// 国家
    /// </summary>
    public enum Nation
    {
        /// <summary>
        /// None has no Description attribute, and as the first member it is 0, so it is the value
        /// of any Nation that has not been set.
        /// </summary>
        None,
        [Description("織田家")]
        Oda,
        [Description("武田家")]
        Takeda,
        [Description("上杉家")]
        Uesugi,
        [Description("徳川家")]
        Tokugawa,
        [Description("北条家")]
        Hojo,
        [Description("今川家")]
        Imagawa,
        [Description("斎藤家")]
        Saito,
        [Description("浅井家")]
        Azai,
        [Description("毛利家")]
        Mori,
        [Description("島津家")]
        Shimazu,
        [Description("長宗我部家")]
        Chosokabe,
        [Description("伊達家")]
        Date,
    }
}
