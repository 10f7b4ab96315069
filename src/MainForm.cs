/*
 * Builds a character-sheet window from data.txt and keeps a points tally current. The constructor
 * passes each line to AddLine, which creates Stat, Skill, Role and Language objects and, through
 * AddRow, adds a label, up-down and total row for each to the current stat's group box. Every
 * up-down and both combo boxes call Recalculate, which rereads all values from the controls,
 * applies the role and native-language rules back onto them, and rewrites the points label. The
 * stat field carries state between AddLine calls, so a stat line must come before any skill or
 * language line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Cyberpunk2020Chargen
{
    /// <summary>
    /// The main window, built from data.txt: "=NAME" starts a stat, "name|ipMod|role,role" a skill of it,
    /// "!name|ipMod|role" a role's special ability, "~group|ipMod|language,language" languages.
    /// </summary>
    public class MainForm : Form
    {
        public List<Stat> stats = new List<Stat>();
        public Dictionary<string, Role> roles = new Dictionary<string, Role>();
        public List<Language> languages = new List<Language>();
        public ComboBox roleBox = new ComboBox();
        public ComboBox languageBox = new ComboBox();
        public Label pointsLabel = new Label { AutoSize = true };
        private FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
        private Stat stat;

        public MainForm()
        {
            Text = "Character generator";
            Size = new Size(900, 600);
            Controls.Add(panel);
            roleBox.DropDownStyle = languageBox.DropDownStyle = ComboBoxStyle.DropDownList;
            panel.Controls.AddRange(new Control[] { roleBox, languageBox, pointsLabel });
            try
            {
                // A missing file, a bad ipMod number or an empty line (line[0] throws) all end up
                // in the catch below.
                Array.ForEach(File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.txt")), AddLine);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The setup below is skipped because SelectedIndex 0 would throw on an empty role
                // or language list.
                Dispose();
                return;
            }
            roleBox.Items.AddRange(roles.Keys.ToArray());
            // Languages are set first, then roles, both before the handlers are attached; if the
            // handlers were attached first, Recalculate would run while roleBox had no selection
            // and roles[null] would throw.
            roleBox.SelectedIndex = languageBox.SelectedIndex = 0;
            roleBox.SelectedIndexChanged += Recalculate;
            languageBox.SelectedIndexChanged += Recalculate;
            // Runs once directly so the native minimum, the disabled abilities and the points
            // label are set before any user input.
            Recalculate(null, null);
        }

        private void AddLine(string line)
        {
            // TrimStart removes every leading '=', '!' or '~'; the fields are then name, optional
            // ipMod and a comma list, so "=X" gives parts {"X"} and ipMod 0.
            string[] parts = line.TrimStart('=', '!', '~').Split('|');
            int ipMod = parts.Length > 1 ? int.Parse(parts[1]) : 0;
            if (line[0] == '=')
            {
                // This becomes the current stat that the following skill and language lines attach
                // to.
                stat = new Stat { name = parts[0], skillList = new Skill[0], groupBox = new GroupBox { Text = parts[0], AutoSize = true } };
                // With three columns, each AddRow call fills one row of label, up-down and total.
                stat.groupBox.Controls.Add(new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Top = 16 });
                panel.Controls.Add(stat.groupBox);
                stats.Add(stat);
                // The stat's own up-down runs from 2 to 10, and its two labels stay empty.
                stat.upDown = AddRow(new Label(), 2, new Label());
            }
            else if (line[0] == '~')
            {
                LanguageGroup group = new LanguageGroup { name = parts[0], ipMod = ipMod };
                // An empty group name gives these languages a null group, so they are never
                // related to the native language and are costed with factor 1.
                group.languages = parts[2].Split(',').Select(name => new Language { name = name, group = parts[0] == "" ? null : group }).ToArray();
                foreach (Language language in group.languages)
                {
                    language.upDown = AddRow(new Label { Text = language.name }, 0, new Label());
                    languages.Add(language);
                    languageBox.Items.Add(language.name);
                }
            }
            else
            {
                Skill skill = new Skill { name = parts[0], ipMod = ipMod, isSpecialAbility = line[0] == '!' };
                // Roles exist only as skill lines name them and are created on first mention; a
                // skill with no third field has no role and is never a class skill.
                skill.roleList = parts.Length > 2 ? parts[2].Split(',').Select(name => roles.ContainsKey(name) ? roles[name] : roles[name] = new Role { name = name }).ToArray() : null;
                if (skill.isSpecialAbility)
                {
                    // The first listed role gets this skill as its special ability; a later '!'
                    // line for the same role replaces it.
                    skill.roleList[0].specialAbility = skill;
                }
                stat.skillList = stat.skillList.Concat(new[] { skill }).ToArray();
                skill.upDown = AddRow(skill.labelText = new Label { Text = skill.name }, 0, skill.labelTotal = new Label());
            }
        }

        private NumericUpDown AddRow(Label label, int minimum, Label total)
        {
            NumericUpDown upDown = new NumericUpDown { Minimum = minimum, Maximum = 10 };
            upDown.ValueChanged += Recalculate;
            label.AutoSize = true;
            // Controls[0] is the table that was added when the current stat was created.
            stat.groupBox.Controls[0].Controls.AddRange(new Control[] { label, upDown, total });
            return upDown;
        }

        public void Recalculate(object sender, EventArgs e)
        {
            Role role = roles[(string)roleBox.SelectedItem];
            Language native = languages[languageBox.SelectedIndex];
            // Career starts at 40, and pickup starts at 0 before gaining the INT and REF stat
            // values below.
            int career = 40, pickup = 0;
            foreach (Language language in languages)
            {
                language.isNative = language == native;
                language.isRelated = language.group != null && language.group == native.group;
                // Raising Minimum to 8 lifts a lower value to 8, and that value stays when another
                // language becomes native.
                language.upDown.Minimum = language.minValue = language.isNative ? 8 : 0;
                language.value = (int)language.upDown.Value;
                // Only points above the minimum cost anything: an unrelated language at 2 with
                // group ipMod 2 costs 2*(1+2)=6, or 2 if it shares the native language's group.
                pickup -= (language.value - language.minValue) * (1 + (language.isRelated ? 0 : language.group?.ipMod ?? 0));
            }
            foreach (Stat stat in stats)
            {
                stat.value = (int)stat.upDown.Value;
                pickup += stat.name == "INT" || stat.name == "REF" ? stat.value : 0;
                foreach (Skill skill in stat.skillList)
                {
                    skill.isClassSkill = skill.roleList != null && skill.roleList.Contains(role);
                    skill.labelText.ForeColor = skill.isClassSkill ? Color.Blue : ForeColor;
                    // A special ability is usable only by the role that owns it; disabled ones are
                    // reset to 0 so they cost nothing.
                    skill.upDown.Enabled = !skill.isSpecialAbility || role.specialAbility == skill;
                    skill.upDown.Value = skill.value = skill.upDown.Enabled ? (int)skill.upDown.Value : 0;
                    skill.labelTotal.Text = (stat.value + skill.value).ToString();
                    // A class skill at 3 with ipMod 1 takes 3*(1+1)=6 from career, and any other
                    // skill takes the same amount from pickup; either count can go negative.
                    career -= skill.isClassSkill ? skill.value * (1 + skill.ipMod) : 0;
                    pickup -= skill.isClassSkill ? 0 : skill.value * (1 + skill.ipMod);
                }
            }
            pointsLabel.Text = "Career points left: " + career + "   Pickup points left: " + pickup;
        }
    }
}
