public class RocketCustomization : SingletonBehaviour<RocketCustomization>
{
	public CustomizationItem[] Items;
}
