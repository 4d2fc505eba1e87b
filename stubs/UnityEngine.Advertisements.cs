// Stand-in for Unity's ads package: src/Planchette.cs imports its namespace and calls nothing in it.
namespace UnityEngine.Advertisements { }
