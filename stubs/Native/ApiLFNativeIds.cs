// Stand-in for the native light-field runtime's C++ enum holders (Jalrono::ApiLF::EStatusSource::ID, EStatusMessage::ID);
// the managed twins in 003/016 carry the values, these only type the native callback arguments.
namespace Jalrono.ApiLF
{
	public static class EStatusSource { public enum ID { } }
	public static class EStatusMessage { public enum ID { } }
}
