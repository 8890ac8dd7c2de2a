/*
 * Maps numeric item ids to display text and sell prices, shows short pickup popups in the world,
 * and gives fixed positions for six shop display slots. Two id schemes live side by side:
 * GetMuseumDesc and GetItemValue share one numbering laid out in blocks of twenty (fish at 160 to
 * 179, insects at 200 to 219), while GetItemDesc uses a tighter numbering in blocks of ten, so one
 * id can name different items in the two. SpawnItem drives the pickup path: it shows a popup
 * through SpawnItemSprite and then passes the id and quantity to AddItem. SpawnSprite and
 * SpawnItemSprite both draw popups from the same five pooled objects in turn, through the shared
 * curSpawnItem index, and a rare pickup depends on isRare being set before the call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Rewired;
using TMPro;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Returns the long description for an id in the twenty-per-category numbering that
    /// GetItemValue also uses. All text sits as literals in this one switch, so changing a
    /// description means editing this method. Ids with no case, such as 20 to 39, 259 to 279 or 304
    /// to 319, skip every branch and return the empty string set first. The same happens for the
    /// placeholder cases that assign string.Empty outright. Nothing throws for an unknown id, so
    /// callers should read an empty result as "no description".
    /// </summary>
    string GetMuseumDesc(int id)
    {
        // Because this default is string.Empty and every case assigns a literal or string.Empty,
        // the method never returns null for any int, including negative ids.
        string str = string.Empty;
        switch (id)
        {
            // Ids 0 to 19 hold terrain, but only 0 to 2 carry text. Ids 3 to 19 are explicit empty
            // placeholders, so a terrain tile past 2 shows no museum text until a string is added
            // here.
            case 0://全部的地形
                str = "草皮";
                break;
            case 1:
                str = "Dirt";
                break;
            case 2:
                str = "Tilled Soil";
                break;
            case 3:
                str = string.Empty;
                break;
            case 4:
                str = string.Empty;
                break;
            case 5:
                str = string.Empty;
                break;
            case 6:
                str = string.Empty;
                break;
            case 7:
                str = string.Empty;
                break;
            case 8:
                str = string.Empty;
                break;
            case 9:
                str = string.Empty;
                break;
            case 10:
                str = string.Empty;
                break;
            case 11:
                str = string.Empty;
                break;
            case 12:
                str = string.Empty;
                break;
            case 13:
                str = string.Empty;
                break;
            case 14:
                str = string.Empty;
                break;
            case 15:
                str = string.Empty;
                break;
            case 16:
                str = string.Empty;
                break;
            case 17:
                str = string.Empty;
                break;
            case 18:
                str = string.Empty;
                break;
            case 19:
                str = string.Empty;
                break;
            //全部的木头
            case 40:
                str = "普通的木头。在伐木场可以制作成木板！";
                break;
            case 41:
                str = "魔法木发出紫色的光芒。它们在伐木场可以制作成精致木板！";
                break;
            case 42:
                str = "哇哦，真是闪闪发光！黄金木在伐木场可以制作成完美木板。";
                break;
            case 43:
                str = "这是很少见的木头。山木可以在大师铁匠铺制作成黄昏木板！";
                break;
            case 44:
                str = "这是很少见的木头。遗木可以在大师铁匠铺制作成黎明木板！";
                break;
            case 45:
                str = string.Empty;
                break;
            case 46:
                str = string.Empty;
                break;
            case 47:
                str = string.Empty;
                break;
            case 48:
                str = string.Empty;
                break;
            case 49:
                str = string.Empty;
                break;
            //全部的木板
            case 60:
                str = "光滑而结实。非常适合建造房屋和建筑！";
                break;
            case 61:
                str = "神秘的木板周围悬浮着神奇的微粒。很结实！";
                break;
            case 62:
                str = "完美的木板，散发着金色的光芒。真漂亮！";
                break;
            case 63:
                str = "注入了自然魔力的木板。只要看着它，我就会感到平静，而且想睡觉。";
                break;
            case 64:
                str = "注入了自然魔力的木板。只要看着它，我就会感到高兴，充满精力！";
                break;
            case 65:
                str = string.Empty;
                break;
            case 66:
                str = string.Empty;
                break;
            case 67:
                str = string.Empty;
                break;
            case 68:
                str = string.Empty;
                break;
            case 69:
                str = string.Empty;
                break;
            //全部的石头
            case 80:
                str = "只是一些无聊的石头而已。可以在冶炼坊用来制作普通砖块！";
                break;
            case 81:
                str = "魔法矿石，让我充满了希望。可以在冶炼坊制作成精致砖块！";
                break;
            case 82:
                str = "闪耀着无与伦比光芒的黄金矿石。可以在冶炼坊用来制作成完美砖块！";
                break;
            case 83:
                str = "散发着紫色光芒的稀有矿石。可以在大师铁匠铺制作成月光珠！";
                break;
            case 84:
                str = "稀有矿石，摸起来很热。可以在大师铁匠铺制作成日光珠！";
                break;
            case 85:
                str = string.Empty;
                break;
            case 86:
                str = string.Empty;
                break;
            case 87:
                str = string.Empty;
                break;
            case 88:
                str = string.Empty;
                break;
            case 89:
                str = string.Empty;
                break;
            //全部的砖块
            case 100:
                str = "无聊的旧砖块！建造基本的房屋与建筑的基础。";
                break;
            case 101:
                str = "触摸它就会感到一种奇怪的刺痛感。它一定有着魔法！";
                break;
            case 102:
                str = "美丽而完美的砖块。不知可以用它建起何等神奇的建筑呢！";
                break;
            case 103:
                str = "感觉就好像可以窥视过去一样。我……感觉有点头晕！";
                break;
            case 104:
                str = "啊……那是我吗！？我是在窥视未来吗！？";
                break;
            case 105:
                str = string.Empty;
                break;
            case 106:
                str = string.Empty;
                break;
            case 107:
                str = string.Empty;
                break;
            case 108:
                str = string.Empty;
                break;
            case 109:
                str = string.Empty;
                break;
            //全部的食物:水果
            case 120:
                str = "索伦最多人吃的水果。味道甜美，气味清新，咀嚼的声音也很棒！";
                break;
            case 121:
                str = "李果很小，味道很好。很甜，味道有点太浓了！";
                break;
            case 122:
                str = "桃果多汁，味甜。如果吃了太多，嘴就会麻痹！";
                break;
            case 123:
                str = "金铃是追求精致生活的富人最爱的水果。它们很软，又甜！";
                break;
            case 124:
                str = "小心！酸果又甜又酸，一口就能让你打起激灵来！";
                break;
            case 125:
                str = "黏瓜很好吃，但是有时候会融化成一团黏糊糊的东西。拿来做果汁会很不错！";
                break;
            case 126:
                str = "外来的水果，既甜又辣。名字也很好玩！";
                break;
            case 127:
                str = "很酸的水果，长得像月亮。吃太多就会让我起睡意！";
                break;
            case 128:
                str = "一种既甜又香的怪味水果。有人相信它可以吸引鬼魂……";
                break;
            case 129:
                str = "完美的水果。只要一口，清新甜蜜的滋味就会让你久久不能忘怀。";
                break;
            //全部的食物:蔬菜
            case 140:
                str = "索伦最常见的蔬菜。满是营养！";
                break;
            case 141:
                str = "又硬又脆又好吃的蔬菜。做沙拉相当好！";
                break;
            case 142:
                str = "一种多用途的蔬菜，可以用许多不同的方法烹饪。相当大！";
                break;
            case 143:
                str = "香甜，可口，几乎任何菜肴的最佳搭配。";
                break;
            case 144:
                str = "一种小而丰满的蔬菜，切片、切丁，和其他菜肴混合都好！";
                break;
            case 145:
                str = "长形多汁的蔬菜。在索伦，很多厨师都会用它来做主食。";
                break;
            case 146:
                str = "一种美味而脆的蔬菜，可以是任何菜肴的最佳搭配！它可能会让你哭出来！";
                break;
            case 147:
                str = "健康，多汁！水瓜很受需要横穿沙漠的人们欢迎。";
                break;
            case 148:
                str = "奇形怪状的蓝色蔬菜。吃这些蔬菜能让你强壮又健康！";
                break;
            case 149:
                str = "稀有的黄金胡萝卜，只会用在最奢华的菜肴中！";
                break;
            //全部的鱼
            case 160:
                str = "索伦在春季最常见的鱼类。有人将它们当宠物养！";
                break;
            case 161:
                str = "相当美味的鱼，在夏季常见。最好和蔬菜一起吃！";
                break;
            case 162:
                str = "凶猛的鱼类，可以吐出火来。在秋天很常见。很辣！";
                break;
            case 163:
                str = "紫色的鱼，在烹饪过后吃起来很甜。它们的蓝色尾巴会闪光！";
                break;
            case 164:
                str = "三角形的鱼，在春天可以见到。它们会咬你！";
                break;
            case 165:
                str = "危险的鱼，嘴长得和剑一样。夏天有时可以见到。";
                break;
            case 166:
                str = "正确地烹饪过后相当好吃。鳕鱼在秋天可以见到。";
                break;
            case 167:
                str = "很辣的鱼，也有毒！可以在冬天抓到。";
                break;
            case 168:
                str = "少见的鱼类，鳞片上有宝石！这只是蓝色的！";
                break;
            case 169:
                str = "少见的鱼类，鳞片上有宝石！这只是绿色的！";
                break;
            case 170:
                str = "少见的鱼类，鳞片上有宝石！这只是红色的！";
                break;
            case 171:
                str = "少见的鱼类，鳞片上有宝石！这只是紫色的！";
                break;
            case 172:
                str = "小利维坦。可以长成一百多米长的庞然大物！";
                break;
            case 173:
                str = "散发着恶臭的鱼，会产生绿色的黏性物质。哇哦，它闻起来好臭！";
                break;
            case 174:
                str = "有着八只触手的可爱的鱼。在水里可以以高速前进！";
                break;
            case 175:
                str = "紫蓝相间的大鱼。在捕猎的时候会朝猎物施放能量光束！";
                break;
            case 176:
                str = "很少见又美丽的鱼。可以卖出很多的露珠了！";
                break;
            case 177:
                str = "很少见又重的鱼。别让它掉在你的脚上！";
                break;
            case 178:
                str = "奇形怪状的海蛞蝓。有些人把它们贴在头上宣示自己的时尚。";
                break;
            case 179:
                str = "很少见又神秘的鱼。寿命可以超过一千岁！";
                break;

            //全部的昆虫
            case 200:
                str = "春天在索伦会看到的常见的虫子。翅膀很漂亮！";
                break;
            case 201:
                str = "在夏天会出现的红色虫子。可以反射太阳光，于是自身也会发光！";
                break;
            case 202:
                str = "在秋天可以见到的大型虫。很友好，经常会降落到人身上！";
                break;
            case 203:
                str = "一种蓝色的，顽皮的虫子，在冬天出现。喜欢飞到人的脸上！";
                break;
            case 204:
                str = "有攻击性的危险昆虫，在春天可以见到。刺一下就能让你的脸肿起来！";
                break;
            case 205:
                str = "在夏天可以见到的可爱的虫子。喜欢在人的身上爬，打招呼！";
                break;
            case 206:
                str = "会飞得很高的大型虫。在秋天会飞得很低。";
                break;
            case 207:
                str = "有坚硬外壳的紫色大甲虫。在冬天可以见到！";
                break;
            case 208:
                str = "少见的虫子，有着华丽的绿色翅膀。在飞行的时候会产生魔尘！";
                break;
            case 209:
                str = "少见的红色虫子，大小会发生变化。有些会长到比房子还要大！";
                break;
            case 210:
                str = "少见的虫子，会朝猎物发射刺针。很吓人！";
                break;
            case 211:
                str = "少见的虫子，摸起来很冷。降落时可以冻结周围的东西！";
                break;
            case 212:
                str = "强力的甲虫，有着绿色的壳。可以以极快的速度冲向敌人！";
                break;
            case 213:
                str = "强力的甲虫，有着红色的壳。可以以超快速移动，震撼大地！";
                break;
            case 214:
                str = "强力的甲虫，有着金色的壳。没有什么是它的钳子夹不碎的！";
                break;
            case 215:
                str = "强力的甲虫，有着蓝色的壳。可以摇晃屁股发出可怕的噪声！";
                break;
            case 216:
                str = "一种柔软但多刺的虫子。喜欢降落到在树下待着的人身上。";
                break;
            case 217:
                str = "少见的虫子，会吃别的虫子以及小动物。据说它们会与猎物的特征同化。";
                break;
            case 218:
                str = "黄昏蝉喜欢坐在树上，尽力喊叫出声。它的声音很可怕！";
                break;
            case 219:
                str = "有着超自然力量的美丽的虫子。有人相信触碰一只虫子就会被传送到异世界。";
                break;
            //全部的其他
            case 240:
                str = "在镇子里到处都是的讨厌的杂草！在集市售卖，可以获得不少露珠。";
                break;
            case 241:
                str = "鸡下的蛋。很好吃，当然拿去扔向不友善的人也是可以的。";
                break;
            case 242:
                str = "很少见的金蛋，卖了可以赚不少露珠！";
                break;
            case 243:
                str = "奶牛生产的营养美味的饮料。可以健骨！";
                break;
            case 244:
                str = "少见的黄金奶！喝下去就会变得超强壮，甚至可以治病！";
                break;
            case 245:
                str = "会发出恶臭的蘑菇。猪都可以找到。虽然带着一股恶臭，但是在医药上经常用到！";
                break;
            case 246:
                str = "少见的黄金蘑菇，会发出甜气。是索伦的厨师都会向往的原料！";
                break;
            case 247:
                str = "绵羊产出的柔软材料。很软，毛茸茸的！";
                break;
            case 248:
                str = "一种稀有的金羊毛，用于高档服装。相当华丽！";
                break;
            case 249:
                str = "睡莲漂浮在水面上。虫子和小动物喜欢来到睡莲上面。";
                break;
            case 250:
                str = "像纯金一样闪闪发光的少见的青蛙。也许值一大把的露珠！";
                break;
            case 251:
                str = "粉色花朵上的花瓣。它很精致，所以触摸它时一定要小心！";
                break;
            case 252:
                str = "在河底发现的一种稀有水晶。里面好像有一只史前的虫子！";
                break;
            case 253:
                str = "生长在潮湿地方的讨厌的植物群。毒性很强！";
                break;
            case 254:
                str = "一种可爱的花，头部有许多小花。试着朝它吹一口！";
                break;
            case 255:
                str = "从一棵很老的树上掉下来的老树叶。有着鲜艳的绿色。";
                break;
            case 256:
                str = "橡子相当少见，在索伦的收藏家中非常受欢迎。我运气不错嘛！";
                break;
            case 257:
                str = "黄金橡子是整个索伦最少见的物品！";
                break;
            case 258:
                str = "一种罕见的心形草。找到一株就表明真爱已经比你想象中更近了！";
                break;
            // From 280 the entries continue without gaps up to 296. After that, 297 to 299 are
            // empty placeholders, which close the block.
            case 280:
                str = "在德卢卡的赌场中使用的货币。也许它可以帮我赢来很酷的奖品！";
                break;
            case 281:
                str = "给出它是为了对作出英雄事迹的人表示感谢。似乎有地方可以转动……";
                break;
            case 282:
                str = "家畜的食物。健康的动物可以产出很多可供我使用或出售的物品！";
                break;
            case 283:
                str = "不知什么时候从天而降的少见的石头。它会发出灿烂的光芒！";
                break;
            case 284:
                str = "这石头真是光滑。";
                break;
            case 285:
                str = "这壳真是闪亮。";
                break;
            case 286:
                str = "能在水中找到的星星。经常用作住家的装饰！";
                break;
            case 287:
                str = "有着坚硬波浪状外壳的古生物。有时会产出作珠宝用的宝石！";
                break;
            case 288:
                str = "无聊的小棍子。确实没有什么特别之处。也许是整个索伦最无聊的东西。";
                break;
            case 289:
                str = "粘糊糊的污泥，可以溶穿砖块和木头！它根本就不该在这里出现的！";
                break;
            case 290:
                str = "一颗罕见的带着美丽光芒的黑珍珠。很多收藏家趋之若鹜！";
                break;
            case 291:
                str = "一种未发现的鸟身上的大羽毛。不知那只鸟长什么样？";
                break;
            case 292:
                str = "一只精灵，能给遇到它的人带来好运。闪烁着黄色的亮光！";
                break;
            case 293:
                str = "一只精灵，能给遇到它的人带来不幸。闪烁着紫色的亮光！";
                break;
            case 294:
                str = "一种不知从何处来的奇怪物质。是被用作什么用途的呢？";
                break;
            case 295:
                str = "极为少见的物品。我就知道！龙是真的存在过的！也许时至今日它们仍然存在……";
                break;
            case 296:
                str = "在魔尘洞窟中发现的魔尘。经常用作机械的动力源！";
                break;
            case 297:
                str = string.Empty;
                break;
            case 298:
                str = string.Empty;
                break;
            case 299:
                str = string.Empty;
                break;
            //全部关于其他道具
            case 300:
                str = "从索伦之上另一个漂浮大陆掉下来的神秘礼物。";
                break;
            case 301:
                str = "这强力的水晶让整个索伦充满了魔法。每一个漂浮大陆都有一个！";
                break;
            case 302:
                str = "卡中封印的神秘力量。有人认为这样的力量来自居于我们之下的世界……";
                break;
            case 303:
                str = "下部世界的残片。去了那个世界的人没有一个再回来……";
                break;
            // Ids 320 to 322 return short labels rather than sentences, and ids 304 to 319 before
            // them return empty.
            case 320:
                str = "Golden Key";
                break;
            case 321:
                str = "Laura's Notebook";
                break;
            case 322:
                str = "Womper Whistle";
                break;
            // The highest id with text. Every id from 323 to 998 and above 999 falls through to
            // the empty default.
            case 999:
                str = "Dewdrops";
                break;
        }
        return str;
    }
    /// <summary>
    /// Returns the inventory description for an id in a ten-per-category numbering that does not
    /// match GetMuseumDesc. For example, 40 here opens the block commented as stone, while 40 in
    /// GetMuseumDesc is a wood, and 60 here is a fruit while 60 there is a plank. An id from the
    /// other scheme returns another item's text, or empty, with no error. Unlisted ids, including
    /// 120 to 139 and anything above 141, return empty.
    /// </summary>
    string GetItemDesc(int id)
    {
        // The empty default, together with cases that assign only literals or string.Empty, keeps
        // the result non-null for any input.
        string str = string.Empty;
        switch (id)
        {
            //全部的地形道具
            case 0:
                str = "对任何镇子来说都很重要的基本建筑方块。\n\n草地可以用来提升地面，或者填补水坑。";
                break;
            case 1:
                str = "用于在镇子内建造土路。";
                break;
            case 2:
                str = "蔬菜可以在耕种土壤中生长。请不要在庄稼的上面或下面一格放置东西，否则庄稼不会生长！";
                break;
            case 3:
                str = "石路";
                break;
            case 4:
                str = "Stone";
                break;
            case 5:
                str = "金属锭";
                break;
            case 6:
                str = string.Empty;
                break;
            case 7:
                str = string.Empty;
                break;
            case 8:
                str = string.Empty;
                break;
            case 9:
                str = string.Empty;
                break;
            case 10:
                str = string.Empty;
                break;
            case 11:
                str = string.Empty;
                break;
            case 12:
                str = string.Empty;
                break;
            case 13:
                str = string.Empty;
                break;
            case 14:
                str = string.Empty;
                break;
            case 15:
                str = string.Empty;
                break;
            case 16:
                str = string.Empty;
                break;
            case 17:
                str = string.Empty;
                break;
            case 18:
                str = string.Empty;
                break;
            case 19:
                str = string.Empty;
                break;
            //全部的木头
            case 20:
                str = "基础的建筑材料，可以在伐木场作成木板。";
                break;
            case 21:
                str = "不多见的建筑材料，可以在伐木场作成魔法木板。";
                break;
            case 22:
                str = "少见的建筑材料，可以在伐木场作成黄金木板。";
                break;
            case 23:
                str = string.Empty;
                break;
            case 24:
                str = string.Empty;
                break;
            case 25:
                str = string.Empty;
                break;
            case 26:
                str = string.Empty;
                break;
            case 27:
                str = string.Empty;
                break;
            case 28:
                str = string.Empty;
                break;
            case 29:
                str = string.Empty;
                break;
            //全部的木板
            case 30:
                str = "用于建造房屋与其他建筑。";
                break;
            case 31:
                str = "用于建造房屋与其他建筑。";
                break;
            case 32:
                str = "用于建造房屋与其他建筑。";
                break;
            case 33:
                str = string.Empty;
                break;
            case 34:
                str = string.Empty;
                break;
            case 35:
                str = string.Empty;
                break;
            case 36:
                str = string.Empty;
                break;
            case 37:
                str = string.Empty;
                break;
            case 38:
                str = string.Empty;
                break;
            case 39:
                str = string.Empty;
                break;
            //全部的石头
            case 40:
                str = "基础的建筑材料，可以在熔炼坩埚作成石砖。";
                break;
            case 41:
                str = "基础的建筑材料，可以在熔炼坩埚作成铁锭。";
                break;
            case 42:
                str = "基础的建筑材料，可以在熔炼坩埚作成孔雀石块。";
                break;
            case 43:
                str = "基础的建筑材料，可以在熔炼坩埚作成金锭。";
                break;
            case 44:
                str = string.Empty;
                break;
            case 45:
                str = string.Empty;
                break;
            case 46:
                str = string.Empty;
                break;
            case 47:
                str = string.Empty;
                break;
            case 48:
                str = string.Empty;
                break;
            case 49:
                str = string.Empty;
                break;
            //全部的砖块
            case 50:
                str = "用于建造房屋与其他建筑。";
                break;
            case 51:
                str = "用于建造房屋与其他建筑。";
                break;
            case 52:
                str = "用于建造房屋与其他建筑。";
                break;
            case 53:
                str = "用于建造房屋与其他建筑。";
                break;
            case 54:
                str = string.Empty;
                break;
            case 55:
                str = string.Empty;
                break;
            case 56:
                str = string.Empty;
                break;
            case 57:
                str = string.Empty;
                break;
            case 58:
                str = string.Empty;
                break;
            case 59:
                str = string.Empty;
                break;
            //全部的水果
            case 60:
                str = "美味多汁的水果，在索伦常见。";
                break;
            case 61:
                str = "小型的美味水果。很容易就会吃饱！";
                break;
            case 62:
                str = "一种既甜又苦的大型水果。";
                break;
            case 63:
                str = "Goldenbell";
                break;
            case 64:
                str = "Dewberry";
                break;
            case 65:
                str = "Goop Melon";
                break;
            case 66:
                str = string.Empty;
                break;
            case 67:
                str = string.Empty;
                break;
            case 68:
                str = string.Empty;
                break;
            case 69:
                str = string.Empty;
                break;
            //全部的蔬菜
            case 70:
                str = "农民眼中简单美味蔬菜的首选。";
                break;
            case 71:
                str = "这种蔬菜松脆新鲜，可用于各种菜肴中。";
                break;
            case 72:
                str = "Potato";
                break;
            case 73:
                str = "Corn";
                break;
            case 74:
                str = string.Empty;
                break;
            case 75:
                str = string.Empty;
                break;
            case 76:
                str = string.Empty;
                break;
            case 77:
                str = string.Empty;
                break;
            case 78:
                str = string.Empty;
                break;
            case 79:
                str = string.Empty;
                break;
            //全部的鱼
            case 80:
                str = "常见的鱼，会大量行动，尤其是在春季时。";
                break;
            case 81:
                str = "不常见的鱼，在春季可以在河流与池塘中找到。";
                break;
            case 82:
                str = string.Empty;
                break;
            case 83:
                str = string.Empty;
                break;
            case 84:
                str = string.Empty;
                break;
            case 85:
                str = string.Empty;
                break;
            case 86:
                str = string.Empty;
                break;
            case 87:
                str = string.Empty;
                break;
            case 88:
                str = string.Empty;
                break;
            case 89:
                str = string.Empty;
                break;
            //全部的虫子
            case 90:
                str = "传说只要碰到这种虫子就会遇上好运气。";
                break;
            case 91:
                str = "一种很重的甲虫，会将自己卷成一个球，此时它将牢不可破。";
                break;
            case 92:
                str = "一种凶狠的、极具攻击性的虫子。小心它的刺！";
                break;
            case 93:
                str = "Dragonfly";
                break;
            case 94:
                str = string.Empty;
                break;
            case 95:
                str = string.Empty;
                break;
            case 96:
                str = string.Empty;
                break;
            case 97:
                str = string.Empty;
                break;
            case 98:
                str = string.Empty;
                break;
            case 99:
                str = string.Empty;
                break;
            //全部的其他
            case 100:
                str = "在全镇不断地冒出来的讨厌的植物！还好，在集市上可以卖不少钱。戈哔喜欢吃它们！";
                break;
            case 101:
                str = "从天而降的少见的原料。在集市上可以卖不少钱！";
                break;
            case 102:
                str = "鸡蛋";
                break;
            case 103:
                str = "Golden Egg";
                break;
            case 104:
                str = "Milk";
                break;
            case 105:
                str = string.Empty;
                break;
            case 106:
                str = string.Empty;
                break;
            case 107:
                str = string.Empty;
                break;
            case 108:
                str = string.Empty;
                break;
            case 109:
                str = string.Empty;
                break;
            case 110:
                str = "Meteorite";
                break;
            case 111:
                str = "Weeds";
                break;
            case 112:
                str = string.Empty;
                break;
            case 113:
                str = string.Empty;
                break;
            case 114:
                str = string.Empty;
                break;
            case 115:
                str = string.Empty;
                break;
            case 116:
                str = string.Empty;
                break;
            case 117:
                str = string.Empty;
                break;
            case 118:
                str = string.Empty;
                break;
            case 119:
                str = string.Empty;
                break;
            // After a gap of 120 to 139 with no cases, 140 and 141 are the last ids with text in
            // this numbering.
            case 140:
                str = "在港口城市德卢卡的很多商店都可以使用的少见的硬币。";
                break;
            case 141:
                str = "勇气的证明。这张券可以在英雄之室交换道具。";
                break;
        }
        return str;
    }
    /// <summary>
    /// Returns the sell price for an id in the same twenty-per-category numbering as GetMuseumDesc.
    /// Any id without a case keeps the starting value of 5. That covers terrain 0 to 19,
    /// placeholders such as 45 or 105, 299, every id from 300 upward including 999, and negative
    /// ids. An unknown id therefore comes back as a cheap item rather than as zero or an error.
    /// </summary>
    int GetItemValue(int id)
    {
        // This default also appears as an explicit case for 40, 80 and 296, so removing those
        // cases would not change their price.
        int value = 5;
        switch (id)
        {
            //全部的木头
            case 40:
                value = 5;
                break;
            case 41:
                value = 10;
                break;
            case 42:
                value = 15;
                break;
            case 43:
                value = 20;
                break;
            case 44:
                value = 20;
                break;
            //全部的木板
            case 60:
                value = 10;
                break;
            case 61:
                value = 20;
                break;
            case 62:
                value = 30;
                break;
            case 63:
                value = 40;
                break;
            case 64:
                value = 40;
                break;
            //全部的石头
            case 80:
                value = 5;
                break;
            case 81:
                value = 10;
                break;
            case 82:
                value = 15;
                break;
            case 83:
                value = 20;
                break;
            case 84:
                value = 20;
                break;
            //全部的砖块
            case 100:
                value = 10;
                break;
            case 101:
                value = 20;
                break;
            case 102:
                value = 30;
                break;
            case 103:
                value = 40;
                break;
            case 104:
                value = 40;
                break;
            //全部的食物:水果
            case 120:
                value = 5;
                break;
            case 121:
                value = 8;
                break;
            case 122:
                value = 10;
                break;
            case 123:
                value = 15;
                break;
            case 124:
                value = 9;
                break;
            case 125:
                value = 12;
                break;
            case 126:
                value = 14;
                break;
            case 127:
                value = 11;
                break;
            case 128:
                value = 13;
                break;
            case 129:
                value = 150;
                break;
            //全部的食物:蔬菜
            case 140:
                value = 6;
                break;
            case 141:
                value = 6;
                break;
            case 142:
                value = 8;
                break;
            case 143:
                value = 8;
                break;
            case 144:
                value = 10;
                break;
            case 145:
                value = 10;
                break;
            case 146:
                value = 12;
                break;
            case 147:
                value = 12;
                break;
            case 148:
                value = 12;
                break;
            case 149:
                value = 150;
                break;
            //全部的鱼
            case 160:
                value = 20;
                break;
            case 161:
                value = 20;
                break;
            case 162:
                value = 20;
                break;
            case 163:
                value = 20;
                break;
            case 164:
                value = 50;
                break;
            case 165:
                value = 50;
                break;
            case 166:
                value = 50;
                break;
            case 167:
                value = 50;
                break;
            case 168:
                value = 150;
                break;
            case 169:
                value = 150;
                break;
            case 170:
                value = 150;
                break;
            case 171:
                value = 150;
                break;
            case 172:
                value = 150;
                break;
            case 173:
                value = 150;
                break;
            case 174:
                value = 150;
                break;
            case 175:
                value = 150;
                break;
            case 176:
                value = 150;
                break;
            case 177:
                value = 150;
                break;
            case 178:
                value = 150;
                break;
            case 179:
                value = 500;
                break;
            //全部的昆虫
            case 200:
                value = 20;
                break;
            case 201:
                value = 20;
                break;
            case 202:
                value = 20;
                break;
            case 203:
                value = 20;
                break;
            case 204:
                value = 50;
                break;
            case 205:
                value = 50;
                break;
            case 206:
                value = 50;
                break;
            case 207:
                value = 50;
                break;
            case 208:
                value = 150;
                break;
            case 209:
                value = 150;
                break;
            case 210:
                value = 150;
                break;
            case 211:
                value = 150;
                break;
            case 212:
                value = 150;
                break;
            case 213:
                value = 150;
                break;
            case 214:
                value = 150;
                break;
            case 215:
                value = 150;
                break;
            case 216:
                value = 150;
                break;
            case 217:
                value = 150;
                break;
            case 218:
                value = 150;
                break;
            case 219:
                value = 500;
                break;
            //全部的其他
            case 240:
                // The only price here that changes at runtime. It reads element 4 of
                // townWishLevel, so that array needs at least five entries. For example,
                // townWishLevel[4] = 3 gives 20 + 3 * 5 = 35, and a level of 0 gives 20.
                value = 20 + townWishLevel[4] * 5;
                break;
            // Ids 241 to 248 alternate in pairs. Each odd id is worth 15 and the even id after it
            // is worth 120, as with 241 and 242 or 247 and 248.
            case 241://鸡蛋
                value = 15;
                break;
            case 242:
                value = 120;
                break;
            case 243:
                value = 15;
                break;
            case 244:
                value = 120;
                break;
            case 245:
                value = 15;
                break;
            case 246:
                value = 120;
                break;
            case 247:
                value = 15;
                break;
            case 248:
                value = 120;
                break;
            case 249:
                value = 50;
                break;
            case 250:
                value = 120;
                break;
            case 251:
                value = 50;
                break;
            case 252:
                value = 50;
                break;
            case 253:
                value = 50;
                break;
            case 254:
                value = 50;
                break;
            case 255:
                value = 50;
                break;
            // 256 at 500 and 257 at 1000 are the highest prices in the table. 1000 is the largest
            // value the method can return, apart from case 240, which grows with townWishLevel[4].
            case 256:
                value = 500;
                break;
            case 257:
                value = 1000;
                break;
            case 258:
                value = 60;
                break;
            case 280:
                value = 50;
                break;
            case 281:
                value = 50;
                break;
            case 282:
                value = 50;
                break;
            case 283:
                value = 80;
                break;
            case 284:
                value = 50;
                break;
            case 285:
                value = 50;
                break;
            case 286:
                value = 50;
                break;
            case 287:
                value = 50;
                break;
            case 288:
                value = 50;
                break;
            case 289:
                value = 50;
                break;
            case 290:
                value = 50;
                break;
            case 291:
                value = 50;
                break;
            case 292:
                value = 50;
                break;
            case 293:
                value = 50;
                break;
            case 294:
                value = 18;
                break;
            // A switch matches on value, not on the order of its labels, so 296 listed ahead of
            // 295 changes nothing.
            case 296:
                value = 5;
                break;
            case 295:
                value = 500;
                break;
            // 297 and 298 are priced at 500. 299 has no case, so it falls back to 5.
            case 297:
                value = 500;
                break;
            case 298:
                value = 500;
                break;
        }
        return value;

    }
    /// <summary>
    /// Shows a given sprite as a pickup popup at pos, taking the next object from a pool of five.
    /// curSpawnItem picks the slot, and that slot's object is moved, activated, animated and given
    /// the sprite. The index then advances, so a sixth popup in a row reuses slot 0 and replaces
    /// whatever it was showing. spawnItem and spawnItemSprite must each hold at least five elements
    /// with matching indexes.
    /// </summary>
    void SpawnSprite(Sprite sp, Vector3 pos)
    {
        spawnItem[curSpawnItem].transform.position = pos;
        spawnItem[curSpawnItem].SetActive(true);
        // This always plays the plain "spawnItem" animation. Unlike SpawnItemSprite, it never
        // checks or clears isRare.
        spawnItemSprite[curSpawnItem].GetComponent<Animation>().Play("spawnItem");
        spawnItemSprite[curSpawnItem].sprite = sp;
        // Worked wrap: with curSpawnItem at 4, the increment gives 5, which meets the limit and
        // resets the index to 0. Valid indexes stay within 0 to 4 as long as the counter starts in
        // that range.
        curSpawnItem++;
        if (curSpawnItem >= 5)
        {
            curSpawnItem = 0;
        }
    }
    /// <summary>
    /// Shows the popup for item id at pos, using the same five-slot pool and the shared
    /// curSpawnItem index as SpawnSprite. Calls to the two methods can interleave, and each takes
    /// the next slot. When isRare is set, the method adds a message, a different animation and a
    /// sound. It then assigns the sprite for the id and advances the pool index.
    /// </summary>
    void SpawnItemSprite(int id, Vector3 pos)
    {
        spawnItem[curSpawnItem].transform.position = pos;
        spawnItem[curSpawnItem].SetActive(true);
        // isRare is a field set elsewhere before this call. It works as a one-shot flag: the rare
        // branch clears it, so only the next popup is treated as rare.
        if (isRare)
        {
            // The message depends on the id range: 160 to 199 gives the fish line, 200 to 239 the
            // bug line, and 240 to 319 the item line. A rare id outside all three, such as 129,
            // still gets the rare animation and sound but no message.
            if (id >= 160 && id < 200)
            {
                NotificationMessage("我抓到了一条罕见的鱼！");
            }
            else if (id >=200 && id < 240)
            {
                NotificationMessage("我抓到了一只罕见的虫子！");
            }
            else if (id >= 240 && id < 320)
            {
                NotificationMessage("我找到了一件罕见的物品！");
            }
                
            // Clearing the flag here means a later normal pickup does not inherit rare effects.
            // This holds even if the sprite assignment below throws.
            isRare = false;
            spawnItemSprite[curSpawnItem].GetComponent<Animation>().Play("spawnItem2");
            // PlayOneShot lets this sound overlap anything the audio source is already playing.
            // The volume is read from MenuScript.soundEffectsVolume at the moment of the call.
            audio.PlayOneShot(rareSound,MenuScript.soundEffectsVolume);//稀有的声音
        }
        else
        {
            spawnItemSprite[curSpawnItem].GetComponent<Animation>().Play("spawnItem");
        }
        // The id 9999 is special-cased to dewdropSprite and never used as an index. Any other id
        // is looked up directly in itemSprite.
        if (id == 9999)
        {
            spawnItemSprite[curSpawnItem].sprite = dewdropSprite;
        }
        else
        {
            // id is used unchecked as an index. Outside 0 to itemSprite.Length - 1 it throws after
            // the slot has already been activated and animated. The pool index would then stay
            // where it is, and the next popup would reuse that slot.
            spawnItemSprite[curSpawnItem].sprite = itemSprite[id];
        }
        // curSpawnItem is shared with SpawnSprite and wraps at the same limit of 5, so both
        // methods cycle through one pool.
        curSpawnItem++;
        if (curSpawnItem >= 5)
        {
            curSpawnItem = 0;
        }
    }
    /// <summary>
    /// Handles one picked-up package, reading its id, pos and quantity q from the PackageItem.
    /// </summary>
    void SpawnItem(PackageItem package)
    {
        // The popup runs first, so it uses and clears isRare before AddItem receives the same id
        // and the quantity q.
        SpawnItemSprite(package.id, package.pos);
        AddItem(package.id, package.q);
    }
    /// <summary>
    /// Maps a shop slot number to a fixed world position, laid out as two rows of three. Slots 0 to
    /// 2 form the row at y 0.5 and slots 3 to 5 the row at y 0.3, with columns 0.2 apart starting
    /// at x 164.5. Any slot outside 0 to 5 returns the zero vector.
    /// </summary>
    Vector3 GetDecorShopItemPos(int a)
    {
        Vector3 pos = new Vector3(0,0,0);
        // Worked case: a = 4 is the middle column of the second row, giving (164.7, 0.3, 0.0003).
        // The two rows also differ in z, 0.0005 against 0.0003, which sets their depth relative to
        // each other.
        switch (a)
        {
            case 0:
                pos = new Vector3(164.5f,0.5f,0.0005f);
                break;
            case 1:
                pos = new Vector3(164.7f, 0.5f, 0.0005f);
                break;
            case 2:
                pos = new Vector3(164.9f, 0.5f, 0.0005f);
                break;
            case 3:
                pos = new Vector3(164.5f, 0.3f, 0.0003f);
                break;
            case 4:
                pos = new Vector3(164.7f, 0.3f, 0.0003f);
                break;
            case 5:
                pos = new Vector3(164.9f, 0.3f, 0.0003f);
                break;
        }
        return pos;
    }
    /// <summary>
    /// Uses the same six-slot, two-row layout as GetDecorShopItemPos, moved to x 135.1, 135.3 and
    /// 135.5. For example, a = 2 gives (135.5, 0.5, 0.0005), and an unknown slot gives the zero
    /// vector.
    /// </summary>
    Vector3 GetGeneralShopItemPos(int a)
    {
        Vector3 pos = new Vector3(0, 0, 0);
        switch (a)
        {
            case 0:
                pos = new Vector3(135.1f, 0.5f, 0.0005f);
                break;
            case 1:
                pos = new Vector3(135.3f, 0.5f, 0.0005f);
                break;
            case 2:
                pos = new Vector3(135.5f, 0.5f, 0.0005f);
                break;
            case 3:
                pos = new Vector3(135.1f, 0.3f, 0.0003f);
                break;
            case 4:
                pos = new Vector3(135.3f, 0.3f, 0.0003f);
                break;
            case 5:
                pos = new Vector3(135.5f, 0.3f, 0.0003f);
                break;
        }
        return pos;
    }
}
