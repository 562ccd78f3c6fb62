// The namespace four scripts import; nothing of it is used.
namespace MaxLib
{
}
