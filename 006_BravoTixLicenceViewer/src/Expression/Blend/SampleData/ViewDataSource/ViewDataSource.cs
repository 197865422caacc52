namespace Expression.Blend.SampleData.ViewDataSource
{
    /// <summary>
    /// Design-time sample key held by KeyCollection.
    /// </summary>
    public class Key
    {
    }

    /// <summary>
    /// Design-time sample product held by ProductCollection.
    /// </summary>
    public class Product
    {
    }

    /// <summary>
    /// Design-time sample feature held by FeatureCollection.
    /// </summary>
    public class Feature
    {
    }
}
