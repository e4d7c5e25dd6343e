namespace pet
{
    /// <summary>
    /// Pet kinds. The name is also the pet's asset name and part of its save and language keys, and
    /// the value is saved as an int (PetUse), so petDog, the pet granted with the pet board, stays 0.
    /// </summary>
    public enum TypePet
    {
        petDog,
        petDragon,
        petMachine
    }
}
