// Stand-in for the Parse SDK: the scripts only import its namespace and call none of it.
namespace Parse
{
}
