// Stand-in for the SimpleJSON library: gameplay.cs only names its namespace, so it stands empty.
namespace SimpleJSON { }
