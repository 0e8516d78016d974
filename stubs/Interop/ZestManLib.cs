// Stand-in for the host's COM interop library ZestManLib: the two interfaces through which the
// host lists a custom report and hands it its database connection and logged-in user.
namespace ZestManLib
{
    public interface IZestawienieWlasne
    {
        string Nazwa { get; }
        string Opis { get; }
        int Programy { get; }
        void Wykonaj(IZestawienieComDane pZestawienieComDane);
    }

    public interface IZestawienieComDane
    {
        object Connection { get; }
        string PersonelIdentyfikator { get; }
    }
}
