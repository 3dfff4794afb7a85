/*
 * Lists four named values: shop name, login type, sound and version number.
 */
namespace Model
{
    public enum GlobalSetEnum
    {
        /// <summary>
        /// With no explicit values, these members are numbered 0 to 3 in the order declared.
        /// </summary>
        ShopName,
        LoginType,
        Sound,
        VersionNumber
    }
}
