/*
 * Holds a fixed table of UI strings keyed by dotted ids, each with English and Chinese text, built
 * once in the static constructor. Callers fetch a Word by key with GetWord, then call
 * GetTranslation on it. GetTranslation returns the Chinese text when the system language is any
 * Chinese variant and the English text otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Language
{
    /// <summary>
    /// Only the static constructor fills this field, and it runs before GetWord's first use, so the
    /// field is never null when read.
    /// </summary>
    private static Dictionary<string, Word> dictionary;

    /// <summary>
    /// Throws KeyNotFoundException for an unknown key and ArgumentNullException for a null key,
    /// with no fallback text.
    /// </summary>
    public static Word GetWord(string key) {
        return dictionary[key];
    }

    static Language() {
        // Built in a local and assigned at the end, so the static field is set only after every
        // entry is added. Add throws on a duplicate key, and in a static constructor that makes
        // each later use of Language fail with TypeInitializationException.
        Dictionary<string, Word> dictionary = new Dictionary<string, Word>();
        dictionary.Add("1.1.1", new Word("Click to shoot orbs to fend off cardboard monsters", "点击这里拍摄球以防止纸板怪物"));
        dictionary.Add("1.1.2", new Word("Your everyday cardboard monster", "普通的纸板怪物"));
        dictionary.Add("1.1.3", new Word("Harmless, if left alone", "如果留下来，无害"));
        dictionary.Add("1.1.4", new Word("Quite hard to see", "不容易发现"));
        dictionary.Add("1.1.5", new Word("This guy can really take some hits", "这个家伙真的可以打击打击"));
        dictionary.Add("1.2.1", new Word("Training", "培训课程"));
        dictionary.Add("1.2.2", new Word("Best", "最好的时间"));
        dictionary.Add("1.2.3", new Word("Play Solo", "独自玩"));
        dictionary.Add("1.3.1", new Word("Multiplayer Mode", "多人模式"));
        dictionary.Add("1.3.2", new Word("Bluetooth", "使用蓝牙"));
        dictionary.Add("1.3.3", new Word("Network", "使用网络"));
        dictionary.Add("1.3.4", new Word("Before you play", "在你要开始玩之前"));
        dictionary.Add("1.3.5", new Word("Make sure your devices are paired via Bluetooth.\nYou can do so in the Bluetooth settings", "请确保你们设备已配对了"));
        dictionary.Add("1.3.6", new Word("Make sure your devices are connected to the same local network", "请确保你们设备加入了同一个本地网络"));
        dictionary.Add("1.3.7", new Word("Play Multiplayer", "用多人模式"));
        dictionary.Add("1.3.8", new Word("Have a friend download the free  2d app Haunted House Puppetmaster from Google Play", "让一个朋友从viveport下载免费的闹鬼屋傀儡大师"));
        dictionary.Add("1.4.1", new Word("Couch Mode", "沙发模式"));
        dictionary.Add("1.4.2", new Word("Couch Mode\nOn", "打开\n沙发模式"));
        dictionary.Add("1.4.3", new Word("Couch Mode\nOff", "关闭\n沙发模式"));
        dictionary.Add("1.5.1", new Word("Credits", "得分"));
        dictionary.Add("1.5.2", new Word("Idea", "创造者"));
        dictionary.Add("1.5.3", new Word("Programming", "程序设计"));
        dictionary.Add("1.5.4", new Word("Art", "艺术"));
        dictionary.Add("1.5.5", new Word("Testing", "测试"));
        dictionary.Add("1.5.6", new Word("Music", "音乐"));
        dictionary.Add("2.1.1", new Word("Ammunition", "弹药"));
        dictionary.Add("2.1.2", new Word("Game Over", "游戏结束\n感谢参与!"));
        dictionary.Add("2.1.3", new Word("You lasted", "你坚守了"));
        dictionary.Add("2.1.4", new Word("Replay", "再玩一次"));
        dictionary.Add("2.1.5", new Word("Elapsed time", "经过时间"));
        dictionary.Add("2.1.6", new Word("Welcome to the\nHaunted Woods", "欢迎来到鬼屋森林"));
        dictionary.Add("2.1.7", new Word("Defeat", "打败了"));
        dictionary.Add("2.1.8", new Word("Time remaining", "剩余时间"));
        dictionary.Add("2.1.9", new Word("Victory", "获胜了"));
        dictionary.Add("2.1.10", new Word("Waiting for opponent", "等待对手"));
        dictionary.Add("2.2.1", new Word("Exit", "退出"));
        dictionary.Add("3.1.1", new Word("Loading...", "载入中"));
        dictionary.Add("3.1.2", new Word("Press again to leave.\nAll progress will be lost", "要推出再次按\n所有进展都将会丢失"));
        // These two entries have empty English text, so English systems get an empty string for
        // them.
        dictionary.Add("3.2.1", new Word(string.Empty, "个"));
        dictionary.Add("3.2.2", new Word(string.Empty, "分钟"));
        Language.dictionary = dictionary;
    }

    /// <summary>
    /// Pairs one English and one Chinese string; the choice between them is made on each
    /// GetTranslation call, not at construction.
    /// </summary>
    public class Word {
        private string english;
        private string chinese;
        
        public Word(string english, string chinese) {
            this.english = english;
            this.chinese = chinese;
        }

        public string GetTranslation() {
            // Example: SystemLanguage.ChineseTraditional returns the chinese field, while French
            // or any other non-Chinese value falls through to english.
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional) {
                return this.chinese;
            }
            return this.english;
        }
    }
}
