using System;
using System.Collections.Generic;

public class Progress_Class
{
    public string Code;
    public double PhysAct, PhysSch;
    public Progress_Class(string code) { throw new NotImplementedException(); }
    public void AddUpdate() { throw new NotImplementedException(); }
}
