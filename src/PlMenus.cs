/// <summary>
/// Pages the main menu opens through MenuManager.LoadMenu; each value is MenuManager's page id.
/// HelpIngame opens the loadout (store) page, Training the loading page.
/// </summary>
public enum PlMenus
{
	HelpIngame = 3,
	Training = 5,
	Ranking = 6,
	Help = 7,
	Option = 8,
	Credits = 9,
	Shop = 13
}
