public interface IWallet
{
}
