public interface IPropertyUpdate
{
    // A propType of 5 is the chest count.
    void OnChangeProperty(int propType, int count);
}
