/*
 * Gives a bot a random display name and a random starting score, and copies both onto its Player
 * component. The name comes from a fixed table of 189 entries, which RandomName fills on every
 * call. The score is a whole number from 0 to 999. Start runs once, so each bot keeps the values
 * chosen when it first becomes active.
 */
using UnityEngine;

public class BotInfo : MonoBehaviour
{
    public string username;
    /// <summary>
    /// Only holds the chosen starting score until Start copies it to Player.
    /// </summary>
    int score;
    /// <summary>
    /// The size of 189 matches the highest index written, 188, so every slot is filled before it is
    /// read.
    /// </summary>
    string[] names = new string[189];

    void Start()
    {
        // Both values are picked before either is copied onto Player.
        username = RandomName();
        score = RandomScore();

        // Player.username and Player.score are overwritten here, replacing any values set on
        // Player earlier.
        gameObject.GetComponent<Player>().username = username;
        gameObject.GetComponent<Player>().score = score;
    }

    void Update()
    {

    }

    /// <summary>
    /// Fills the whole table and then indexes it on every call, so the result depends on no earlier
    /// state.
    /// </summary>
    private string RandomName()
    {
        // The index is drawn before the table is filled. This works because the lookup happens
        // only after every slot has been written. Integer Random.Range excludes the upper bound,
        // so rnd runs from 0 to 188.
        int rnd = Random.Range(0, names.GetLength(0));
        // Each slot is equally likely, since rnd is uniform over all 189 indices.
        names[0] = ("Mintyfox");
        names[1] = ("喵小糖");
        names[2] = ("雪灵");
        names[3] = ("幻音");
        names[4] = ("帕普奇");
        names[5] = ("莉莉丝");
        names[6] = ("叮当");
        names[7] = ("羽姬");
        names[8] = ("雪诺");
        names[9] = ("琉璃酱");
        names[10] = ("兔美");
        names[11] = ("迷斯拉");
        names[12] = ("胖哒");
        names[13] = ("辛小迪");
        names[14] = ("妮妮");
        names[15] = ("卡卡");
        names[16] = ("克莱尔");
        names[17] = ("卢卡斯");
        names[18] = ("露西");
        names[19] = ("蒂奇");
        names[20] = ("乔伊");
        names[21] = ("墨小飞");
        names[22] = ("笑天");
        names[23] = ("德古拉");
        names[24] = ("余小乐");
        names[25] = ("柳仙儿");
        names[26] = ("马特");
        names[27] = ("迷梭");
        names[28] = ("布兰德");
        names[29] = ("艾希");
        names[30] = ("安吉拉");
        names[31] = ("罗西");
        names[32] = ("艾普");
        names[33] = ("泰坦");
        names[34] = ("骨弓");
        names[35] = ("美杜莎");
        names[36] = ("影魔");
        names[37] = ("小小");
        names[38] = ("剑圣");
        names[39] = ("沉木");
        names[40] = ("月骑");
        names[41] = ("巫妖");
        names[42] = ("亚龙");
        names[43] = ("小鹿");
        names[44] = ("冰魂");
        names[45] = ("龙女");
        names[46] = ("爱丽丝");
        names[47] = ("海拉");
        names[48] = ("美狄亚");
        names[49] = ("埃恩");
        names[50] = ("德隆");
        names[51] = ("娜迦");
        names[52] = ("派西斯");
        names[53] = ("海宁芙");
        names[54] = ("耶梦");
        names[55] = ("诗悦");
        names[56] = ("星辰");
        names[57] = ("夏未");
        names[58] = ("零度");
        names[59] = ("蓝樱");
        names[60] = ("初雪");
        names[61] = ("沐晴");
        names[62] = ("白衣");
        names[63] = ("夜月");
        names[64] = ("寒星");
        names[65] = ("美雨");
        names[66] = ("清弦");
        names[67] = ("杰西卡");
        names[68] = ("安然");
        names[69] = ("静若初");
        names[70] = ("流筱");
        names[71] = ("江歌");
        names[72] = ("科茨");
        names[73] = ("博耶");
        names[74] = ("库克");
        names[75] = ("贝恩斯");
        names[76] = ("米兰达");
        names[77] = ("莫莉");
        names[78] = ("科布");
        names[79] = ("萨迪");
        names[80] = ("赛奇");
        names[81] = ("苏米");
        names[82] = ("桑耳");
        names[83] = ("索蜜");
        names[84] = ("苏珊");
        names[85] = ("斯卡");
        names[86] = ("舒特");
        names[87] = ("蒂格");
        names[88] = ("特迪");
        names[89] = ("塔利亚");
        names[90] = ("西娅");
        names[91] = ("塞尔玛");
        names[92] = ("汤普森");
        names[93] = ("瑟曼");
        names[94] = ("蒂法尼");
        names[95] = ("厄斯");
        names[96] = ("托比");
        names[97] = ("汤姆");
        names[98] = ("特雷");
        names[99] = ("维诺");
        names[100] = ("罗特");
        names[101] = ("鲁迪");
        names[102] = ("尤利");
        names[103] = ("乌苏拉");
        names[104] = ("伍德");
        names[105] = ("尤娜");
        names[106] = ("瓦尔");
        names[107] = ("莱丽");
        names[108] = ("沃恩");
        names[109] = ("伦丁");
        names[110] = ("凡妮莎");
        names[111] = ("沃恩");
        names[112] = ("维纳斯");
        names[113] = ("薇拉");
        names[114] = ("弗农");
        names[115] = ("妮卡");
        names[116] = ("比利亚");
        names[117] = ("多尔顿");
        names[118] = ("戴蒙");
        names[119] = ("柴尔德");
        names[120] = ("范妮");
        names[121] = ("布丁");
        names[122] = ("卡哇伊");
        names[123] = ("辰皓");
        names[124] = ("云天");
        names[125] = ("依秋");
        names[126] = ("紫萱");
        names[127] = ("觅雪");
        names[128] = ("香彤");
        names[129] = ("易云");
        names[130] = ("绿蕊");
        names[131] = ("雅青");
        names[132] = ("飞双");
        names[133] = ("凡灵");
        names[134] = ("宛秋");
        names[135] = ("初晴");
        names[136] = ("芷卉");
        names[137] = ("谷槐");
        names[138] = ("幻丝");
        names[139] = ("从安");
        names[140] = ("青旋");
        names[141] = ("怜南");
        names[142] = ("丹蝶");
        names[143] = ("思菱");
        names[144] = ("元冬");
        names[145] = ("夜南");
        names[146] = ("宛亦");
        names[147] = ("映安");
        names[148] = ("芷荷");
        names[149] = ("泽洋");
        names[150] = ("旭彬");
        names[151] = ("昌淼");
        names[152] = ("问凝");
        names[153] = ("丽缇");
        names[154] = ("凌寒");
        names[155] = ("曜栋");
        names[156] = ("盼香");
        names[157] = ("静珊");
        names[158] = ("冰夏");
        names[159] = ("亦竹");
        names[160] = ("乐琴");
        names[161] = ("海之");
        names[162] = ("景行");
        names[163] = ("景中");
        names[164] = ("旭尧");
        names[165] = ("元菱");
        names[166] = ("千青");
        names[167] = ("伟奇");
        names[168] = ("慕卉");
        names[169] = ("颜炳");
        names[170] = ("凡良");
        names[171] = ("哲林");
        names[172] = ("杞钊");
        names[173] = ("郁礼");
        names[174] = ("初禧");
        names[175] = ("诗菲");
        names[176] = ("紫帛");
        names[177] = ("娅枫");
        names[178] = ("雅灵");
        names[179] = ("菡琪");
        names[180] = ("慧娜");
        names[181] = ("春瑶");
        names[182] = ("婧昕");
        names[183] = ("芸阳");
        names[184] = ("鹤雯");
        names[185] = ("茜雪");
        names[186] = ("璟依");
        names[187] = ("芙旭");
        names[188] = ("漫歆");

        // Returns the entry at the pre-drawn index; for example, rnd 0 gives the first literal.
        return names[rnd];
    }

    private int RandomScore()
    {
        // The upper bound 1000 is excluded, so scores run from 0 to 999.
        int rnd = Random.Range(0, 1000);

        return rnd;
    }
}
