namespace GarteTo.Controls
{
    /// <summary>
    /// The model of a <see cref="RadialCollection"/>; it is made by the collection and lives as
    /// long as it does.
    /// </summary>
    public class RadialCollectionModel
    {
        private readonly RadialCollection collection;

        public RadialCollectionModel(RadialCollection collection)
        {
            this.collection = collection;
        }
    }
}
