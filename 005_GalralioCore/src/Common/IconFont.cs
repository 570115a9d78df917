/*
 * Gives readable names to single-character strings for the glyphs of an icon font, so UI code can
 * put an icon into text by name. Each value is one UTF-16 character in the Unicode Private Use
 * Area (U+E000 to U+F8FF). That area has no standard glyphs, so the string shows the intended icon
 * only when drawn with the matching font. The values are const, so C# copies them into every
 * calling assembly at compile time, and changing one needs those assemblies rebuilt. Each name has
 * its own code point; no value repeats.
 */
namespace Galralio.Core.Common;

/// <summary>
/// Chars code иконочного шрифта
/// </summary>
public static class IconFont
{
    /// <summary>
    /// Codes start at E800 and rise by one per entry, with no skip, up to InfoInCircleThin at E86C.
    /// Up to that point, declaration order matches code order.
    /// </summary>
    public const string DownOpen = "\uE800";
    public const string LeftOpen = "\uE801";
    public const string RightOpen = "\uE802";
    public const string AngleDown = "\uE803";
    public const string AngleLeft = "\uE804";
    public const string AngleRight = "\uE805";
    public const string BodyAllroad = "\uE806";
    public const string BodyCabrio = "\uE807";
    public const string BodyCoupe = "\uE808";
    public const string BodyKrosover = "\uE809";
    public const string BodyLimousine = "\uE80A";
    public const string BodyHatchback = "\uE80B";
    public const string BodyMicrobus = "\uE80C";
    public const string BodyMinivan = "\uE80D";
    public const string BodyPickup = "\uE80E";
    public const string BodySedan = "\uE80F";
    public const string BodyVan = "\uE810";
    public const string BodyWagon = "\uE811";
    public const string Camera = "\uE812";
    /// <summary>
    /// Cancel (E813) and Cancel1 (E844) are separate code points, as are Ok1 and OkCircle, Eye and
    /// Eye1, and Star, Star1 and Star3. Swapping one name for its look-alike changes which glyph is
    /// drawn.
    /// </summary>
    public const string Cancel = "\uE813";
    public const string CarExplore = "\uE814";
    public const string Car = "\uE815";
    public const string EmojiFrown = "\uE816";
    public const string Duplicates = "\uE817";
    public const string FileCheck = "\uE818";
    public const string Files = "\uE819";
    public const string Fire = "\uE81A";
    public const string Hide = "\uE81B";
    public const string ListAlt = "\uE81C";
    /// <summary>
    /// Outline forms are not at a fixed offset from the filled body forms. BodyAllroad E806 pairs
    /// with E81D (+0x17), BodyCoupe E808 with E820 (+0x18), and BodyHatchback E80B with E81F
    /// (+0x14), so each must be looked up by name.
    /// </summary>
    public const string OutlineBodyAllroad = "\uE81D";
    public const string OutlineBodyCabrio = "\uE81E";
    public const string OutlineBodyHatchback = "\uE81F";
    public const string OutlineBodyCoupe = "\uE820";
    public const string OutlineBodyKrosover = "\uE821";
    public const string OutlineBodyLimousine = "\uE822";
    public const string OutlineBodyMicrobus = "\uE823";
    public const string OutlineBodyMinivan = "\uE824";
    public const string OutlineBodyPickup = "\uE825";
    public const string OutlineBodySedan = "\uE826";
    public const string OutlineBodyVan = "\uE827";
    public const string OutlineBodyWagon = "\uE828";
    public const string PhoneLock = "\uE829";
    public const string Phone = "\uE82A";
    public const string PlusCircle = "\uE82B";
    public const string Plus = "\uE82C";
    public const string RedoAlt = "\uE82D";
    public const string ShieldAlert = "\uE82E";
    public const string Showroom = "\uE82F";
    public const string StarOff = "\uE830";
    public const string Star = "\uE831";
    public const string SteeringWheel = "\uE832";
    public const string InfoInCircle = "\uE833";
    public const string Menu = "\uE834";
    public const string Times = "\uE835";
    public const string Alarm = "\uE836";
    public const string Triangle = "\uE837";
    public const string User = "\uE838";
    public const string PhoneInRound = "\uE839";
    public const string Eye = "\uE83A";
    public const string VideoCamera = "\uE83B";
    public const string Sort = "\uE83C";
    public const string Checkshield = "\uE83D";
    public const string Search = "\uE83E";
    public const string History = "\uE83F";
    public const string Autoteka = "\uE840";
    public const string Done = "\uE841";
    public const string Save = "\uE842";
    public const string Ok1 = "\uE843";
    public const string Cancel1 = "\uE844";
    public const string Share = "\uE845";
    public const string AlignJustify = "\uE846";
    public const string List = "\uE847";
    public const string FilterOptions = "\uE848";
    public const string AttentionAlt = "\uE849";
    public const string OkCircle = "\uE84A";
    public const string Avtoteka = "\uE84B";
    public const string ThreeDotsInCircle = "\uE84C";
    public const string Stat_graph = "\uE84D";
    public const string Stat_column = "\uE84E";
    public const string ClockFillSvgrepoCom = "\uE84F";
    public const string Doubled_ads = "\uE850";
    public const string VisibilityOff = "\uE851";
    public const string Visibility = "\uE852";
    public const string Eye1 = "\uE853";
    public const string EyeOff = "\uE854";
    public const string Ads_status = "\uE855";
    public const string Heart = "\uE856";
    public const string Heart_filled = "\uE857";
    public const string Calendar = "\uE858";
    public const string Evaluation = "\uE859";
    public const string Star1 = "\uE85A";
    public const string Cog = "\uE85B";
    public const string CogEmpty = "\uE85C";
    public const string Filter_settings = "\uE85D";
    public const string Unlimited = "\uE85E";
    public const string Info_in_circle = "\uE85F";
    public const string MoreVert = "\uE860";
    public const string Lock = "\uE861";
    public const string Telegram = "\uE862";
    public const string List1 = "\uE863";
    public const string Card = "\uE864";
    public const string Bell = "\uE865";
    public const string ArrowDown = "\uE866";
    public const string ArrowLeft = "\uE867";
    public const string ArrowRight = "\uE868";
    public const string ArrowUp = "\uE869";
    public const string Phone_with_bubble = "\uE86A";
    public const string Edit = "\uE86B";
    public const string InfoInCircleThin = "\uE86C";
    /// <summary>
    /// The sequence skips E86D: OutlineBodyLiftback is at E86E, and no constant here uses E86D.
    /// </summary>
    public const string OutlineBodyLiftback = "\uE86E";
    public const string Question_mark_circled = "\uE86F";
    /// <summary>
    /// From here on, codes jump in uneven steps (E8BA, E8BC, E8BF and so on). A constant's position
    /// in this list therefore says nothing about which nearby codes are taken.
    /// </summary>
    public const string AttentionCircled = "\uE8BA";
    public const string OutlineRefrisgerator = "\uE8BC";
    public const string TabHome = "\uE8BF";
    public const string TabFavorites = "\uE8C0";
    public const string TabMarket = "\uE8C1";
    public const string TabServices = "\uE8C2";
    public const string TabSearch = "\uE8C3";
    public const string IcQuestion = "\uE8C4";
    public const string SavedSearches = "\uE8C6";
    public const string Chat = "\uE8CB";
    public const string TriangleDown = "\uE8D3";
    public const string TriangleUp = "\uE8D4";
    /// <summary>
    /// BodyLiftback at E8D7 lies far from the other Body shapes at E806 to E811 and from its
    /// outline form at E86E.
    /// </summary>
    public const string BodyLiftback = "\uE8D7";
    public const string CircleCheckmark = "\uE8DF";
    public const string EyeFilled = "\uE8E0";
    public const string EyeFilledOff = "\uE8E1";
    public const string OutlinedEvacuator = "\uE8E6";
    public const string Star3 = "\uE91A";
    /// <summary>
    /// UpOpen and the entries after it are at F005 and above. They are still inside the Private Use
    /// Area but apart from the E8xx run, and ToggleOff and ToggleOn at F204 and F205 are the
    /// highest codes listed.
    /// </summary>
    public const string UpOpen = "\uF005";
    public const string OkCircled = "\uF06D";
    public const string Down = "\uF175";
    public const string Up = "\uF176";
    public const string Left = "\uF177";
    public const string Right = "\uF178";
    public const string ToggleOff = "\uF204";
    public const string ToggleOn = "\uF205";
}
