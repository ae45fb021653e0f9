using System.Reflection;
using UnityEngine;

[assembly: AssemblyVersion("0.0.0.0")]
