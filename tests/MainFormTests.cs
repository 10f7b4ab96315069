/*
 * Runs MainForm against data.txt in the test's base directory and drives it through its controls.
 * Each value or selection change reruns Recalculate, so the assertions read the labels it rewrote.
 * The indices and expected numbers follow the order and contents of that file.
 */
using Cyberpunk2020Chargen;
using Xunit;

public class MainFormTests
{
    [Fact]
    public void StatsRoleAndSkillsSetTotalsAndPoints()
    {
        MainForm form = new MainForm();
        form.stats[0].skillList[2].upDown.Value = 2;
        form.roleBox.SelectedItem = "Solo";
        form.stats[1].upDown.Value = 6;
        form.stats[1].skillList[0].upDown.Value = 4;
        form.stats[0].skillList[1].upDown.Value = 3;
        Assert.Equal("10", form.stats[1].skillList[0].labelTotal.Text);
        Assert.Equal("Career points left: 36   Pickup points left: 2", form.pointsLabel.Text);
        // A disabled up-down here means the skill is another role's special ability, so its
        // earlier value of 2 was reset to 0.
        Assert.False(form.stats[0].skillList[2].upDown.Enabled);
    }

    [Fact]
    public void NativeLanguageSetsMinimumAndCosts()
    {
        MainForm form = new MainForm();
        form.languageBox.SelectedItem = "French";
        form.languages[2].upDown.Value = 2;
        Assert.Equal(8, form.languages[1].upDown.Minimum);
        Assert.EndsWith("Pickup points left: -6", form.pointsLabel.Text);
        // French keeps the 8 it was lifted to, which now costs points because its minimum has
        // dropped back to zero.
        form.languageBox.SelectedItem = "English";
        Assert.EndsWith("Pickup points left: -16", form.pointsLabel.Text);
    }
}
