using System.Windows.Forms;

namespace Cyberpunk2020Chargen
{
    /// <summary>
    /// Represents a skill or multiskill. When multiskill, name as "multiskillname:skillname".
    /// </summary>
    public class Skill
    {
        /// <summary>
        /// For a multiskill entry this holds "multiskillname:skillname", so code splitting on ':'
        /// relies on that shape.
        /// </summary>
        public string name;
        public int value = 0;
        public Label labelText = null;
        public Label labelTotal = null;
        public NumericUpDown upDown = null;
        /// <summary>
        /// Left null unless assigned; a skill with no roles has no list to search.
        /// </summary>
        public Role[] roleList = null;
        public bool isClassSkill = false;
        /// <summary>
        /// A special ability belongs to exactly one role, through Role.specialAbility.
        /// </summary>
        public bool isSpecialAbility = false;
        /// <summary>
        /// Added on top of whatever the skill's base cost is; zero means no change.
        /// </summary>
        public int ipMod = 0;

        // multiskills
        public bool isMultiSkill = false;
    }

    /// <summary>
    /// Represents a (main) character statistic.
    /// </summary>
    public class Stat
    {
        public string name;
        public int value;
        public Skill[] skillList;
        public NumericUpDown upDown; // updown control
        public GroupBox groupBox; // group
    }

    /// <summary>
    /// Represents a character role.
    /// </summary>
    public class Role
    {
        public string name;
        // role can have only ONE special ability skill, but it's a skill of it's own anyway so this works
        public Skill specialAbility = null;
    }

    /// <summary>
    /// Represents a multiskill that differentiates between multiple skill types.
    /// </summary>
    public class MultiSkill
    {
        public string name;
        public Skill[] skillList;
        public Button button = null;
    }

    /// <summary>
    /// Represents a language group.
    /// </summary>
    public class LanguageGroup
    {
        public string name;
        public Language[] languages;
        public int ipMod;
    }

    /// <summary>
    /// Represents a language.
    /// </summary>
    public class Language
    {
        public string name;
        public bool isNative;
        public bool isRelated;
        /// <summary>
        /// Null until the language is placed in a group; check before reading the group's ipMod.
        /// </summary>
        public LanguageGroup group = null;
        public int value;
        /// <summary>
        /// Lower bound for value, so the updown should not allow going below it.
        /// </summary>
        public int minValue;
        public NumericUpDown upDown = null;
    }
}
