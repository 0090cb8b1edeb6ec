/// <summary>
/// The Gameplay Settings values that the scenes read.
/// </summary>
public class MASHGameplaySettings
{
	public static int ButtonsTypeInLevelSelectionIndex = 0;

	public static int getButtonsTypeInLevelSelectionIndex ()
	{
		return ButtonsTypeInLevelSelectionIndex;
	}
}
