using System.Reflection;
using System.Runtime.CompilerServices;


