namespace DalbeNix
{
    /// <summary>
    /// The form switched to last: LizardToDrone means the drone is active.
    /// </summary>
    public enum PlayerTransformation
    {
        LizardToDrone,
        DroneToLizard
    }

    /// <summary>
    /// Food and FastFood go on the food panel, PowerUp on the power-ups panel.
    /// </summary>
    public enum FoodTypeEnum
    {
        Food,
        FastFood,
        PowerUp
    }

    public enum NonConsumableWeaponTypes
    {
    }
}
