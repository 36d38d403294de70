using System.Reflection;
using System.Runtime.CompilerServices;


#if !WINDOWS_PHONE
[assembly: AssemblyConfiguration("")]
#endif
