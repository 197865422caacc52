/*
 * Numbers the form states in order from Find as zero to Last as nine, as static uint fields rather
 * than constants.
 */
namespace dNet {
public struct FormStatus
{
  public static uint Find = 0;
  public static uint Load = 1;
  public static uint Ready = 2;
  public static uint Entry = 3;
  public static uint Error = 4;
  public static uint Save = 5;
  public static uint Update = 6;
  public static uint Apply = 7;
  public static uint Conn = 8;
  public static uint Last = 9;
}

} // namespace dNet
