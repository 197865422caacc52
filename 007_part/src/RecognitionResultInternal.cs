/// <summary>
/// Holds one recognized plate's text, country, confidence and bounding box, plus vehicle make,
/// model, class, color and Adr fields.
/// </summary>
internal class RecognitionResultInternal
{
    public string PlateText;
    public string Country;
    public int Confidence;
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;

    public string Make;
    public string Model;
    public string Class;
    public string AdrSymbol;
    public string AdrType;
    public string Color;
}
