namespace MelviDex.Comm
{
    /// <summary>
    /// The product a measurement is taken for; a null name means none was given.
    /// </summary>
    class Product
    {
        public string name;

        public override string ToString()
        {
            return name;
        }
    }
}
