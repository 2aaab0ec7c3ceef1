/*
 * A lazily created shared holder for a four-byte version number and a platform id, read once from
 * a CSV config when the instance is built. GetVersion hands out the stored array itself.
 */
using UnityEngine;

/// <summary>
/// 版本管理器
/// </summary>
[System.Serializable]
public class VersionManager
{
    public VersionManager(){
        VERSION_CONFIG = "config/Version/Version.csv";
        VERSION_LENGTH = 4;
        mVersion = new byte[VERSION_LENGTH];
        LoadVersion();
    }
	
    static private VersionManager mInstance;
    static public VersionManager Instance(){
        if(mInstance == null)
            mInstance = new VersionManager();
        return mInstance;
    }
	private readonly string VERSION_CONFIG;
    private readonly int VERSION_LENGTH;

    private byte[] mVersion;
    public virtual byte[] GetVersion(){
        return mVersion;
    }

    private uint mPlatformId;
    public virtual uint GetPlatformId(){
        return mPlatformId;
    }
	
    //版本号、平台识别号
    private void LoadVersion(){
        Csv csv = new Csv(VERSION_CONFIG);
        // If the file cannot be read, the version bytes and the platform id keep their default
        // zero values.
        if(csv.CanRead()){
            // Each value is read in order as an int; Convert.ToByte throws OverflowException for
            // values outside 0 to 255.
            mVersion[0] = System.Convert.ToByte(csv.ReadInt());
            mVersion[1] = System.Convert.ToByte(csv.ReadInt());
            mVersion[2] = System.Convert.ToByte(csv.ReadInt());
            mVersion[3] = System.Convert.ToByte(csv.ReadInt());
            mPlatformId = csv.ReadUInt();
        }
        // The reader is closed whether or not it could be read.
        csv.Close();
        csv = null;
    }	
	
	public virtual void Main(){}
}
