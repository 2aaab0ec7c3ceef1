public interface IOwnCar
{
}
