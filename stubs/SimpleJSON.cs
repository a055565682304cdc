// Stand-in for the SimpleJSON library: MoPubAdUnitIds only names its namespace.
namespace SimpleJSON { }
