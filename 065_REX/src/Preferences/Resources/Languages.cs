namespace REX.Preferences.Resources.Languages
{
    // RegionalSettingsForm imports this namespace; the language resources it once held are not
    // among the files, and nothing in it is called.
}
