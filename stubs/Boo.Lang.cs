// Stand-in for Boo.Lang, which no registry serves: DestroySplash only names the namespace, and a
// namespace is seen from another assembly only through a type in it.
namespace Boo.Lang {
	internal class Namespace { }
}
