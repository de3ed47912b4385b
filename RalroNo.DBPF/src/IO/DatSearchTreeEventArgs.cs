using System;
using System.Runtime.CompilerServices;
namespace RalroNo.DBPF.IO{public class DatSearchTreeEventArgs:EventArgs{public DatSearchTreeEventArgs(string currentItem,int max,int cur){CurrentItem=currentItem;Max=max;Cur=cur;}public int Max;public int Cur;public string CurrentItem;}}
