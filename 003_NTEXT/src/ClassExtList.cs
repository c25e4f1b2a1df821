/*
 * Identifies a file's likely extension from its leading content, which arrives as a string of
 * hexadecimal digits, by comparing fixed slices of that text against known signature values.
 * ClassExtList supplies the comma-separated catalogue of every extension the program knows, plus
 * two fixed counts. ClassExt_Check holds one static detector per family: executables and
 * shortcuts, web and certificates, sound, movie, picture, archive, office, database, data and
 * emulator. Each detector tries its signatures in a fixed order and returns the comma-separated
 * candidate list of the first match, or an empty string when nothing matches. Some matches also
 * write descriptive text into the shared ClassMain.g_strExtInfo field, and the OS and archive
 * detectors can report an extra code through a ref parameter.
 */
using System ;

namespace NT_EXT {
	/// <summary>
	/// Holds the catalogue of known extensions; it keeps no instance state, so every instance
	/// returns the same values.
	/// </summary>
	public class ClassExtList
	{
	  //===============================================================================
	  //  【NT_EXT】拡張子取得クラス
	  //===============================================================================
	  //拡張子識別数取得 //拡張子処理用
	  public  int gExtNumKind()
	  {
	  	// Equals the number of entries gExtList builds: the initial "000" plus 188 appended items.
	  	// Change this value and the list together.
	  	return(189);
	  }
	
	  //パターン識別数取得 //拡張子処理用
	  public  int gExtNumPattern()
	  {
	  	// A fixed value, one more than gExtNumKind. It is not derived from the list below, so it
	  	// has to be kept up to date by hand.
	  	return(190);
	  }
	  /// <summary>
	  /// Builds one comma-separated string of the known extensions, all lowercase and without dots.
	  /// The result has no leading or trailing comma, so splitting it on commas yields exactly
	  /// gExtNumKind items.
	  /// </summary>
	  public  string gExtList()
	  {
	      // The first entry is assigned rather than appended, so the string does not start with a
	      // comma.
	      string strList = "000";
	      strList += ",001";
	      strList += ",002";
	      strList += ",003";
	      strList += ",004";
	      strList += ",005";
	      strList += ",006";
	      strList += ",007";
	      strList += ",008";
	      strList += ",009";
	      strList += ",2bp";
	      strList += ",386";
	      strList += ",3gr";
	      strList += ",7z";
	      strList += ",aal";
	      strList += ",abc";
	      strList += ",archtml";
	      strList += ",acm";
	      strList += ",ar";
	      strList += ",asf";
	      strList += ",avi";
	      strList += ",ax";
	      strList += ",bk1";
	      strList += ",bll";
	      strList += ",bmp";
	      strList += ",bz2";
	      strList += ",cab";
	      strList += ",cdf";
	      strList += ",cer";
	      strList += ",com";
	      strList += ",cpl";
	      strList += ",crl";
	      strList += ",crt";
	      strList += ",cry";
	      strList += ",der";
	      strList += ",dgz";
	      strList += ",dib";
	      strList += ",divx";
	      strList += ",dll";
	      strList += ",doc";
	      strList += ",docx";
	      strList += ",dot";
	      strList += ",dotx";
	      strList += ",drv";
	      strList += ",dwt";
	      strList += ",ear";
	      strList += ",ec7";
	      strList += ",exe";
	      strList += ",fam";
	      strList += ",flv";
	      strList += ",fon";
	      strList += ",gif";
	      strList += ",gta";
	      strList += ",gra";
	      strList += ",gz";
	      strList += ",hhc";
	      strList += ",hhk";
	      strList += ",him";
	      strList += ",hsa";
	      strList += ",hso";
	      strList += ",hta";
	      strList += ",htm";
	      strList += ",html";
	      strList += ",htt";
	      strList += ",icl";
	      strList += ",ico";
	      strList += ",ime";
	      strList += ",ins";
	      strList += ",jar";
	      strList += ",jfif";
	      strList += ",jfi";
	      strList += ",jif";
	      strList += ",jpg";
	      strList += ",jpeg";
	      strList += ",jpe";
	      strList += ",kar";
	      strList += ",kdt";
	      strList += ",kmz";
	      strList += ",lnk";
	      strList += ",lzh";
	      strList += ",lzs";
	      strList += ",m1a";
	      strList += ",m2a";
	      strList += ",m3d";
	      strList += ",mdb";
	      strList += ",mde";
	      strList += ",mds";
	      strList += ",mdt";
	      strList += ",mdw";
	      strList += ",mid";
	      strList += ",mld";
	      strList += ",mod";
	      strList += ",mp1";
	      strList += ",mp2";
	      strList += ",mp3";
	      strList += ",mpa";
	      strList += ",mpd";
	      strList += ",mpe";
	      strList += ",mpeg";
	      strList += ",mpg";
	      strList += ",mpj";
	      strList += ",msstyles";
	      strList += ",nar";
	      strList += ",nco";
	      strList += ",nes";
	      strList += ",oca";
	      strList += ",ocx";
	      strList += ",odb";
	      strList += ",odf";
	      strList += ",odg";
	      strList += ",odp";
	      strList += ",ods";
	      strList += ",odt";
	      strList += ",otp";
	      strList += ",ots";
	      strList += ",ott";
	      strList += ",p";
	      strList += ",p7b";
	      strList += ",p12";
	      strList += ",pbf";
	      strList += ",pem";
	      strList += ",pfx";
	      strList += ",pdf";
	      strList += ",pib";
	      strList += ",png";
	      strList += ",pptx";
	      strList += ",pspmask";
	      strList += ",psw";
	      strList += ",pxj";
	      strList += ",pxn";
	      strList += ",pxt";
	      strList += ",pwd";
	      strList += ",pwi";
	      strList += ",rar";
	      // The r00 to r10 entries are the same names the RAR branch of pCheckExt_Arc generates in
	      // its loop.
	      strList += ",r00";
	      strList += ",r01";
	      strList += ",r02";
	      strList += ",r03";
	      strList += ",r04";
	      strList += ",r05";
	      strList += ",r06";
	      strList += ",r07";
	      strList += ",r08";
	      strList += ",r09";
	      strList += ",r10";
	      strList += ",rmi";
	      strList += ",rle";
	      strList += ",rsl";
	      strList += ",rtf";
	      strList += ",rtx";
	      strList += ",sa1";
	      strList += ",scr";
	      strList += ",shs";
	      strList += ",sgm";
	      strList += ",smzip";
	      strList += ",spi";
	      strList += ",stc";
	      strList += ",std";
	      strList += ",sti";
	      strList += ",stw";
	      strList += ",sxc";
	      strList += ",sxd";
	      strList += ",sxg";
	      strList += ",sxi";
	      strList += ",sxm";
	      strList += ",sxw";
	      strList += ",sys";
	      strList += ",tar";
	      strList += ",tgz";
	      strList += ",toc";
	      strList += ",tve";
	      strList += ",ulz";
	      strList += ",vbx";
	      strList += ",vsq";
	      strList += ",vxd";
	      strList += ",wal";
	      strList += ",war";
	      strList += ",wav";
	      strList += ",wma";
	      strList += ",wmv";
	      strList += ",wmz";
	      strList += ",wsz";
	      strList += ",xjs";
	      strList += ",xla";
	      strList += ",xls";
	      strList += ",xlsx";
	      strList += ",xlt";
	      strList += ",xltx";
	      strList += ",zip";
	      return(strList);
	  }
	}
	
	/// <summary>
	/// Static signature detectors. Each takes the hex text of a file's leading bytes and returns
	/// candidate extensions. None of them clears g_strExtInfo on a miss, so a caller that runs
	/// several detectors sees whatever the last writer left there.
	/// </summary>
	class ClassExt_Check
	{
	  //==========================================================================================
	  //   ■OS関連■
	  //==========================================================================================
	  public static string pCheckExt_OS(string strBuff, ref int r_intNo)
	  {
	      //--------------------
	      //  MZ:[exe],[dll]...
	      //--------------------
	 
	      if(ClassMain.pLeft(strBuff,4) == "4D5A")
	      {
	          
	          //--------------------
	          //  LZH:[exe]
	          //--------------------
	          if(ClassMain.pMid(strBuff,72,18) == "4C4841277320534658")
	          {
	            // These three self-extracting checks sit inside the MZ branch, so they must run
	            // before the generic executable list that ends it. Each returns only "exe" and
	            // records the archive kind. Once the MZ prefix matches, the method returns without
	            // trying any later check.
	            ClassMain.g_strExtInfo = "LZH自己解凍形式" ;
	            return("exe") ;
	          }

	          //--------------------
	          //  ZIP:[exe]
	          //--------------------
	          if(ClassMain.pMid(strBuff,256,8) == "CC6C6253")
	          {
	            ClassMain.g_strExtInfo = "ZIP自己解凍形式" ;
	            return("exe") ;
	          }
	 
	          //--------------------
	          //  CAB [exe] 
	          //--------------------
	          if(ClassMain.pMid(strBuff,256,8) == "542BF0FD")
	          {
	            // This check reads the same offset as the ZIP check above and differs only in the
	            // expected value, so the order of these two does not change the result.
	            ClassMain.g_strExtInfo = "CAB自己解凍形式" ;
	            return("exe") ;
	          }

	          //--------------------
	          // EXE [次の物で必須または候補]
	          //--------------------
	          return("exe,dll,scr,spi,ocx,oca,msstyles,vxd,cpl,drv,crl,sys,386,ime,acm,fon,com,icl,vbx,ax,3gr,mod,bll,p,rsl,pxj,pxn");
	      }
	      //--------------------
	      // [bk1]
	      //--------------------
	      if(ClassMain.pLeft(strBuff,32) == "F2C6C085E7C4C6CED0D5E1C4D1A5A4A5")
	      {
	          // This fixed 32-character prefix is tested only when the MZ test has failed.
	          return("bk1") ;
	      }
	      //--------------------
	      // [lnk]
	      //--------------------
	      if(ClassMain.pLeft(strBuff,10) == "4C00000001")
	      {
	          // This stricter shortcut signature returns without touching r_intNo.
	          return("lnk") ;
	      }

	      //--------------------
	      // [lnk]
	      //--------------------
	      if((ClassMain.pLeft(strBuff,1) == "3" && ClassMain.pMid(strBuff,2,1) == "3" &&  ClassMain.pMid(strBuff,4,4) == "2322") ||
	         (ClassMain.pLeft(strBuff,1) == "3" && ClassMain.pMid(strBuff,2,4) == "2322")
	       )
	      {
	          // This looser test compares single hex digits and accepts "2322" at either of two
	          // positions. r_intNo is set to 2 only here; on every other path the caller's value
	          // survives unchanged because it is passed by ref.
	          r_intNo = 2 ;
	          return("lnk") ;
	      }

	      return("") ;
	  }

	  //==========================================================================================
	  //   ■インターネット関連■
	  //==========================================================================================
	  public static string  pCheckExt_Internet(string strBuff)
	  {
	      //--------------------
	      //  htm
	      //--------------------
	      string strLimit = ClassMain.pLeft(strBuff,200) ;

	      // strLimit restricts the tag search to the first 200 hex characters, so a tag further
	      // into the file is not found. The two DOCTYPE prefixes are compared against the full
	      // buffer instead.
	      if((strLimit.IndexOf("3C48544D4C3E") > -1 && strLimit.IndexOf("3C48544D4C3E") < 200) ||
	         (strLimit.IndexOf("3C68746D6C3E") > -1 && strLimit.IndexOf("3C68746D6C3E") < 200) ||
	         (strLimit.IndexOf("3C48544D4C20") > -1 && strLimit.IndexOf("3C48544D4C20") < 200) ||
	         (strLimit.IndexOf("3C68746D6C20") > -1 && strLimit.IndexOf("3C68746D6C20") < 200) ||
	         ClassMain.pLeft(strBuff,32) == "3C21444F43545950452048544D4C2050" ||
	         ClassMain.pLeft(strBuff,32) == "3C21646F63747970652068746D6C2070")
	      {
	          //htmlファイル内容取得
	          int intSP = strLimit.IndexOf("3C7469746C653E") ;
	          // Each title tag has two spellings, and the second is searched only when the first
	          // is absent. The closing tag is looked up the same way.
	          if(intSP == -1)
	          {
	              intSP = strLimit.IndexOf("3C5449544C453E") ;
	          }
	          int intEP = strLimit.IndexOf("3C2F7469746C653E");
	          if(intEP == -1)
	          {
	              intEP = strLimit.IndexOf("3C2F5449544C453E") ;
	          }

	          if(intSP != -1 && intEP != -1)
	          {
	              // 14 is the length of the searched opening-tag pattern, so the slice starts
	              // right after it and ends where the closing tag begins. For example, intSP 40
	              // and intEP 80 give pMid(strLimit, 54, 26). If either tag is missing from the
	              // first 200 characters, g_strExtInfo is left as it was.
	              ClassMain.g_strExtInfo = ClassExtDetails.pBinaryToJis(ClassMain.pMid(strLimit,intSP + 14,intEP - intSP - 14),"") ;
	          }
	          // The htm list is returned whenever the tag test passes, whether or not a title was
	          // found.
	          return("htm,html,hhk,hhc,rtx,dwt,hta,htt") ;
	      }
	      //--------------------
	      //  cdf
	      //--------------------
	      if(ClassMain.pLeft(strBuff,28) == "3C3F584D4C2076657273696F6E3D")
	      {
	          return("cdf,htt,ins") ;
	      }
	      //--------------------
	      //  cer, crt, der, pem
	      //--------------------
	      if(ClassMain.pLeft(strBuff,46) == "2D2D2D2D2D424547494E2043455254494649434154452D" ||  //---BEGIN CERTIFICATE-
	         ClassMain.pLeft(strBuff,32) == "2D2D2D2D2D424547494E205835303920" )                 //2D2D2D2D2D424547494E205835303920 ---BEGIN X509 
	      {
	          // The two text prefixes are checked before the binary test below. That test compares
	          // only four characters and would otherwise decide first.
	          return("cer,crt,der,pem") ;
	      }
	      //--------------------
	      //  cer, crt, der
	      //--------------------
	      if(ClassMain.pLeft(strBuff,4) == "3082")
	      {
	          // Only a 4-character prefix is compared, so this broad match offers seven
	          // candidates, and any buffer starting with it never reaches the checks below.
	          return("cer,crt,der,p7b,p12,pfx,crl") ;
	      }
	      //--------------------
	      //  p7b
	      //--------------------
	      if(ClassMain.pLeft(strBuff,32) == "2D2D2D2D2D424547494E20504B435337")
	      {
	          // This prefix differs from both certificate prefixes above within the compared
	          // length, so its position after them does not change the result.
	          return("p7b") ;
	      }
	      //--------------------
	      //  cer, crt, der
	      //--------------------
	      if(ClassMain.pLeft(strBuff,10) == "5348413120" || ClassMain.pLeft(strBuff,22) == "4365727469666963617465")
	      {
	          // Either a 10-character or a 22-character prefix selects this list.
	          return("cer,crt,der") ;
	      }
	      return("") ;
	  }

	  //==========================================================================================
	  //   ■音楽関連■
	  //==========================================================================================
	  public static string  pCheckExt_Sound(string strBuff)
	  {
	    //--------------------
	    //   mp3
	    //--------------------
	    string strLimit = strBuff.Substring(0,Math.Min(1024,strBuff.Length)) ;

	    // strLimit above keeps at most 1024 characters through Math.Min, so a short buffer does
	    // not make Substring throw; only the MIDI sub-checks use it. mp3 is decided first, on any
	    // of three prefixes.
	    if(ClassMain.pLeft(strBuff,4) == "FFFB" ||
	       ClassMain.pLeft(strBuff,6) == "494433" ||
	       ClassMain.pLeft(strBuff,8) == "FFFA9044" )
	    {
	        return("mp3") ;
	    }

	    //--------------------
	    //   wav
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "52494646" && ClassMain.pMid(strBuff,18,8) == "41564566")
	    {
	        // The RIFF prefix plus the code at offset 18 select this branch. Details are read only
	        // when the marker at offset 24 is present, and pWav_Info then receives the 32
	        // characters from offset 40.
	        if(ClassMain.pMid(strBuff,24,8) == "666D7420")   //fmtチャンク有り
	        {
	            ClassMain.g_strExtInfo = ClassExtDetails.pWav_Info(ClassMain.pMid(strBuff,40,32)) ;
	        }
	        return("wav,toc,gta,hso") ;
	    }

	    //--------------------
	    //   mid,kar 
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "4D546864")
	    {
	        // Details come from the first 480 characters and are set before the sub-checks, so all
	        // three results of this branch carry them.
	        ClassMain.g_strExtInfo = ClassExtDetails.pMid_Info(ClassMain.pLeft(strBuff,480)) ;
	        // IndexOf > 0 ignores a hit at index 0, which cannot happen here because that position
	        // holds the header just matched. vsq is tested before kar, each returns a single
	        // extension, and the two-item list is the fallback.
	        if(strLimit.IndexOf("5B436F6D6D6F6E5D0A56657273696F6E3D") > 0)
	        {
	            return("vsq") ;
	        }
	        if(strLimit.IndexOf("404B4D494449204B4152414F4B452046494C45") > 0)
	        {
	            return("kar") ;
	        }
	        return("mid,kar") ;
	    }

	    //--------------------
	    //   rmi
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "52494646" && ClassMain.pMid(strBuff,16,8) == "524D4944")
	    {
	        // rmi and mds share the RIFF prefix with the wav branch but read a slice starting at
	        // offset 16. A buffer that passed the wav test has already returned before reaching
	        // these checks.
	        return("rmi") ;
	    }

	    //--------------------
	    //   mds
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "52494646" && ClassMain.pMid(strBuff,16,14) == "4D494453666D74")
	    {
	        // The mds value compares 14 characters at offset 16 and has different leading
	        // characters from the rmi value, so the two tests never match the same buffer.
	        return("mds") ;
	    }

	    //--------------------
	    //  mp1
	    //--------------------
	    if(ClassMain.pLeft(strBuff,4) == "FFFF")
	    {
	        // Both FFFF sub-checks record a mode label and return the same list. When neither
	        // matches, control falls through to the FFFD test, which cannot match either, and then
	        // to the empty result.
	        if(ClassMain.pMid(strBuff,8,4) == "4734")
	        {
	            ClassMain.g_strExtInfo = "Mode:1" ;
	            return("mp1,m1a,mpa") ;
	        }
	        if(ClassMain.pMid(strBuff,8,24) == "584544555555454444433333")
	        {
	            ClassMain.g_strExtInfo = "Mode:2" ;
	            return("mp1,m1a,mpa") ;
	        }
	    }

	    //--------------------
	    //  mp2
	    //--------------------
	    if(ClassMain.pLeft(strBuff,4) == "FFFD")
	    {
	        // The first FFFD test records no mode label, and the other two record Mode:1 or
	        // Mode:2. An FFFD buffer that matches none of the three returns empty.
	        if(ClassMain.pMid(strBuff,4,6) == "42C032" || ClassMain.pMid(strBuff,4,6) == "A00066")
	        {
	            return("mp2,m2a,mpa") ;
	        }
	        if(ClassMain.pMid(strBuff,8,4) == "3623")
	        {
	            ClassMain.g_strExtInfo = "Mode:1" ;
	            return("mp2,m2a,mpa") ;
	        }
	        if(ClassMain.pMid(strBuff,8,20) == "46333345545555444333")
	        {
	            ClassMain.g_strExtInfo = "Mode:2" ;
	            return("mp2,m2a,mpa") ;
	        }
	    }
	    return("") ;
	  }

	  //==========================================================================================
	  //   ■ムービー関連■
	  //==========================================================================================
	  public static string  pCheckExt_Movie(string strBuff)
	  {
	    //--------------------
	    //   avi
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "52494646" && ClassMain.pMid(strBuff,16,6) == "415649")
	    {
	        // Two 8-character slices, at offsets 224 and 376, go to pAVI_Info. The returned list
	        // also names MPEG audio extensions alongside avi and divx.
	        ClassMain.g_strExtInfo = ClassExtDetails.pAVI_Info(ClassMain.pMid(strBuff,224,8),ClassMain.pMid(strBuff,376,8)) ;
	        return("avi,divx,mp1,mpa,m1a") ;
	    }

	    //--------------------
	    //   wmv
	    //--------------------
	    if(ClassMain.pLeft(strBuff,16) == "3026B2758E66CF11")
	    {
	        //--------------------
	        //   wmv/wma/wmxにwmaオーディオ或はwmvビデオが含まれる
	        //--------------------
	        if(strBuff.IndexOf("00574D5631")> -1)  //WMV1
	        {
	            // The codec markers are searched across the whole buffer, not at fixed offsets, in
	            // the order written, and the first hit decides. A buffer containing both the WMV1
	            // and WMV3 markers therefore reports version 7.
	            ClassMain.g_strExtInfo = "CODEC=Windows Media Video 7" ;
	            return("wmv") ;
	        }
	        else if(strBuff.IndexOf("00574D5632")> -1)  //WMV2
	        {
	            ClassMain.g_strExtInfo = "CODEC=Windows Media Video 8" ;
	            return("wmv") ;
	        }
	        else if(strBuff.IndexOf("00574D5633")> -1)  //WMV3
	        {
	            ClassMain.g_strExtInfo = "CODEC=Windows Media Video 9" ;
	            return("wmv") ;
	        }
	        else if(strBuff.IndexOf("004D535331")> -1)  //MSS1
	        {
	            ClassMain.g_strExtInfo = "CODEC=Windows Media Screen 7" ;
	            return("wmv") ;
	        }
	        else if(strBuff.IndexOf("004D535332")> -1)  //MSS2
	        {
	            ClassMain.g_strExtInfo = "CODEC=Windows Media Screen 8" ;
	            return("wmv") ;
	        }
	        else if(strBuff.IndexOf("004D535333")> -1)  //MSS3
	        {
	            ClassMain.g_strExtInfo = "CODEC=Windows Media Screen 9" ;
	            return("wmv") ;
	        }
	        else if(strBuff.IndexOf("0228002800")> -1)
	        {
	            // This marker is tried only after all six video markers have failed, and it
	            // returns asf without setting g_strExtInfo.
	            return("asf") ;
	        }
	        else if((strBuff.IndexOf("61013626B2758E66CF11") > -1) || (strBuff.IndexOf("00003626B2758E66CF11") > -1) || (strBuff.IndexOf("00003326B2758E66CF11") > -1))
	        {
	            //--------------------
	            //   wma のユニークID部分
	            //--------------------
	             if(strBuff.IndexOf("570069006E0064006F007700730020004D006500640069006100200041007500640069006F00200039")> -1)  //WMAV9
	             {
	                // The audio codec strings are tried from V9 down to V2, and the first one
	                // present sets the label. If none is present, the two-item list is returned
	                // with no details.
	                ClassMain.g_strExtInfo = "CODEC=Windows Media Audio V9" ;
	                return("wma") ;
	            }
	            if(strBuff.IndexOf("570069006E0064006F007700730020004D006500640069006100200041007500640069006F002000560038")> -1)  //WMAV8
	            {
	                ClassMain.g_strExtInfo = "CODEC=Windows Media Audio V8" ;
	                return("wma") ;
	            }
	            if(strBuff.IndexOf("570069006E0064006F007700730020004D006500640069006100200041007500640069006F002000560037")> -1)  //WMAV7
	            {
	                ClassMain.g_strExtInfo = "CODEC=Windows Media Audio V7" ;
	                return("wma") ;
	            }
	            if(strBuff.IndexOf("570069006E0064006F007700730020004D006500640069006100200041007500640069006F002000560032")> -1)  //WMAV2
	            {
	                ClassMain.g_strExtInfo = "CODEC=Windows Media Audio V2" ;
	                return("wma") ;
	            }
	            return("wma,sa1") ;
	        }
	        // This is the fallback when the header matched but no known marker was found anywhere
	        // in the buffer.
	        return("wmv,wma,asf") ;
	    }
	    //--------------------
	    //  asf
	    //--------------------
	    if(ClassMain.pLeft(strBuff,32) == "3026B2758E66CF11A6D900AA0062CE6C")
	    {
	        return("asf") ;
	    }
	    //--------------------
	    //   flv
	    //-------------------- 
	    if(ClassMain.pLeft(strBuff,8) == "464C5601")
	    {
	        return("flv") ;
	    }
	    //--------------------
	    //  mpg, mpeg, mpe
	    //--------------------
	    if(ClassMain.pLeft(strBuff,10) == "000001BA21")
	    {
	        // Only a 10-character prefix is compared, and no details are recorded.
	        return("mpg,mpeg,mpe") ;
	    }
	    return("") ;
	  }

	  //==========================================================================================
	  //   ■画像関連■
	  //==========================================================================================
	  public static string  pCheckExt_Pic(string strBuff)
	  {
	    //--------------------
	    //   ico
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "00000100" && ClassMain.pMid(strBuff,10,6) == "002020")
	    {
	        // The ico test needs both the 8-character prefix and the slice at offset 10. A buffer
	        // with the prefix but another value at offset 10 falls through to the later checks.
	        return("ico") ;
	    }
	    //--------------------
	    //   jpg
	    //--------------------
	    if(ClassMain.pMid(strBuff,12,8) == "4A464946" || ClassMain.pLeft(strBuff,10) == "FFD8FFDB00")
	    {
	        // Either the marker at offset 12 or the fixed 10-character prefix is enough; the
	        // offset test ignores the start of the buffer entirely.
	        return("jpg,jpeg,jif,jpe,jfi,jfif") ;
	    }
	    //--------------------
	    //   bmp
	    //--------------------
	    if(ClassMain.pLeft(strBuff,4) == "424D")
	    {
	        // The 4-character prefix alone decides this six-item list, so any buffer starting with
	        // it stops here.
	        return("bmp,dib,2bp,rle,him,pspmask") ;
	    }
	    //--------------------
	    //   gif
	    //--------------------
	    if(ClassMain.pLeft(strBuff,6) == "474946")
	    {
	        // pGif_Info receives the whole buffer rather than a slice.
	        ClassMain.g_strExtInfo = ClassExtDetails.pGif_Info(strBuff) ;
	        return("gif") ;
	    }
	    //--------------------
	    //   png
	    //--------------------
	    if(ClassMain.pLeft(strBuff,16) == "89504E470D0A1A0A")
	    {
	        return("png") ;
	    }
	    return("") ;
	  }

	  //==========================================================================================
	  //   ■アーカイブ関連 (圧縮含む)■
	  //==========================================================================================
	  public static string  pCheckExt_Arc(string strBuff, ref int r_intNo)
	  {
	    //--------------------
	    //  [archtml]
	    //--------------------
	    if(ClassMain.pLeft(strBuff,64) == "000102030405060708090A0B0C0D0E0F101112131415161718191A1B1C1D1E1F")
	    {
	        // This runs before every other archive test and returns a single token that is not one
	        // of the extensions in the gExtList catalogue.
	        return("極") ;
	    }

	    //--------------------
	    //   Microsoft CAB
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "4D534346")
	    {
	        return("cab") ;
	    }
	    //--------------------
	    //   LZH 
	    //--------------------
	    if(ClassMain.pMid(strBuff,4,6) == "2D6C68" && ClassMain.pMid(strBuff,12,2) == "2D")
	    {
	        // LZH and LZS are compared at the same offsets and differ only in the value at offset
	        // 4. Both take details from the whole buffer through pLzh_Info.
	        ClassMain.g_strExtInfo = ClassExtDetails.pLzh_Info(strBuff) ;
	        // When ClassMain.g_strMotoExt is "tve", the details just computed are replaced by an
	        // empty string, while the same candidate list is still returned.
	        if(ClassMain.g_strMotoExt == "tve")
	        {
	            ClassMain.g_strExtInfo = "" ;
	        }
	        return("lzh,ar,arx,tve") ;
	    }
	    //--------------------
	    //   LZS
	    //--------------------
	    if(ClassMain.pMid(strBuff,4,6) == "2D6C7A" && ClassMain.pMid(strBuff,12,2) == "2D")
	    {
	        ClassMain.g_strExtInfo = ClassExtDetails.pLzh_Info(strBuff) ;
	        return("lzs") ;
	    }
	    //--------------------
	    //   zip
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "504B0304")
	    {
	        // The sub-checks compare slices at fixed offsets, mostly 60, and the first match wins.
	        // Anything unmatched falls to the general zip list, so a new container type needs its
	        // test placed above that final return.
	        if(ClassMain.pMid(strBuff,60,22) == "636F6E74656E742E786D6C")
	        {
	            return("sxg,sxc,stc,sxd,std,sxi,sti,sxm,stw") ;
	        }
	        if(ClassMain.pMid(strBuff,342,22) == "636F6E74656E742E786D6C")
	        {
	            return("sxw") ;
	        }
	        if(ClassMain.pMid(strBuff,60,14) == "646F632E6B6D6C")
	        {
	            return("kmz") ;
	        }
	        if(ClassMain.pMid(strBuff,60,38) == "5B436F6E74656E745F54797065735D2E786D6C")
	        {
	            return("docx,xlsx,pptx,dotx,xltx") ;
	        }
	        if(ClassMain.pMid(strBuff,60,18) == "636F6E74616374735F")
	        {
	            return("pib") ;
	        }
	        return("zip,jar,wmz,wal,wsz,nar,cry,odt,ott,odb,ods,ots,odg,odp,otp,odf,war,ear,nco,ulz,smzip") ;
	    }

	    //--------------------
	    //   7z
	    //--------------------
	    if(ClassMain.pLeft(strBuff,14) == "377ABCAF271C00")
	    {
	        return("7z,archtml") ;
	    }

	    //--------------------
	    //   RAR
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "52617221")
	    {
	        // The loop appends r00 through r10 with two-digit padding, giving
	        // "rar,r00,r01,...,r10", twelve names in all.
	        string strBuffA = "rar" ;
	        for(int i = 0 ; i <= 10 ; i++)
	        {
	            strBuffA += ",r" + i.ToString("00") ;
	        }
	        return(strBuffA) ;
	    }
	    //--------------------
	    //   XXX.gz
	    //--------------------
	    if(ClassMain.pLeft(strBuff,20) == "1F8B0800000000000007")
	    {
	        // This 20-character prefix begins with the same 6 characters as the tgz test below, so
	        // it must stay first or it would never be reached. Both paths set r_intNo to 52, and
	        // no other path in this method writes it.
	        r_intNo =52 ;
	        return("gz") ;
	    }
	    //--------------------
	    //   tgz
	    //--------------------
	    if(ClassMain.pLeft(strBuff,6) == "1F8B08")
	    {
	        r_intNo =52 ;
	        // The loop adds ",000" through ",009" after the seven fixed names, so the result ends
	        // "...,pzz,000,001,...,009".
	        string strBuffA = "" ;
	        for(int i = 0 ; i <= 9 ; i++)
	        {
	            strBuffA += "," + i.ToString("000") ;
	        }
	        return("tgz,gz,dgz,sgm,svgz,emz,pzz" + strBuffA) ;
	    }
	    //--------------------
	    //   tar
	    //--------------------
	    if(ClassMain.pMid(strBuff,512,18) == "007573746172003030")
	    {
	        // This is the only archive test here that reads as far as offset 512.
	        return("tar") ;
	    }
	    //--------------------
	    //   BZ2
	    //--------------------
	    if(ClassMain.pLeft(strBuff,6) == "425A68")
	    {
	        // The two hex characters after the 6-character prefix are converted by p16To10 and
	        // recorded as the level.
	        ClassMain.g_strExtInfo = "Level:" + ClassExtDetails.p16To10(ClassMain.pMid(strBuff,6,2)) ;
	        return("bz2") ;
	    }

	    return("") ;
	  }

	  //==========================================================================================
	  //   ■オフィス関連■
	  //==========================================================================================
	  public static string  pCheckExt_Office(string strBuff)
	  {
	    //--------------------
	    //   pwd
	    //--------------------
	    if(ClassMain.pLeft(strBuff,10) == "7B5C707764")
	    {
	        // The pwd and pwi prefixes share their first 8 characters and differ in the last two,
	        // so each needs its own 10-character comparison.
	        return("pwd") ;
	    }
	    //--------------------
	    //  pwi,psw
	    //--------------------
	    if(ClassMain.pLeft(strBuff,10) == "7B5C707769")
	    {
	        return("pwi,psw") ;
	    }
	    //--------------------
	    //   pxt
	    //--------------------
	    if(ClassMain.pLeft(strBuff,32) == "090E01050042B0048C510051003D1F00" ||
	       ClassMain.pLeft(strBuff,32) == "090F01050042A4038C510051003D1F00")
	    {
	        // Either of two 32-character prefixes selects pxt.
	        return("pxt") ;
	    }
	    //--------------------
	    //   pdf
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "25504446")
	    {
	        return("pdf") ;
	    }
	    //--------------------
	    //   rtf
	    //--------------------
	    if(ClassMain.pLeft(strBuff,10) == "7B5C727466")
	    {
	        return("rtf,doc") ;
	    }
	    //--------------------
	    //   doc 2.0
	    //--------------------
	    if(ClassMain.pLeft(strBuff,12) == "DBA52D007840")
	    {
	        // This prefix lies outside the compound-document branch below and is decided before
	        // it.
	        ClassMain.g_strExtInfo = "Type=Word 2.0" ;
	        return("doc") ;
	    }
	    //--------------------
	    //   doc/xls/ppt/msi/shs
	    //--------------------
	    if(ClassMain.pLeft(strBuff,16) == "D0CF11E0A1B11AE1")
	    {
	        //--------------------
	        //  doc
	        //--------------------
	        if(ClassMain.pMid(strBuff,1024,32) == "FDFFFFFFFEFFFFFFFEFFFFFF04000000" && ClassMain.pMid(strBuff,2304,32) == "57006F007200640044006F0063007500") //WordDocu
	        {
	            // Word Mobile is tested first because its value at offset 1024 is the same one the
	            // Excel Mobile test uses further down; only the slice at offset 2304 tells the two
	            // apart.
	            ClassMain.g_strExtInfo = "Type=Word Mobile" ;
	            return("doc") ;
	        }
	        if(ClassMain.pMid(strBuff,1024,32) == "FDFFFFFF02000000FEFFFFFF04000000")
	        {
	            // The other Word variants are told apart by the 32 characters at offset 1024
	            // alone, each with its own label. Word 2003 accepts either of two values.
	            ClassMain.g_strExtInfo = "Type=Word 97/2000/2002" ;
	            return("doc") ;
	        }
	        if(ClassMain.pMid(strBuff,1024,32) == "97A668005DE009040000001065000000")
	        {
	            ClassMain.g_strExtInfo = "Type=Word 95" ;
	            return("doc,dot") ;
	        }
	        if(ClassMain.pMid(strBuff,1024,32) == "ECA5C1007500090400000052BF000000")
	        {
	            ClassMain.g_strExtInfo = "Type=Word97" ;
	            return("doc,dot") ;
	        }
	        if(ClassMain.pMid(strBuff,1024,32) == "ECA5C100392009040000F052BF000000")
	        {
	            ClassMain.g_strExtInfo = "Type=Word 98" ;
	            return("doc,dot,shs") ;
	        }
	        if(ClassMain.pMid(strBuff,1024,32) == "ECA5C1005900090400000052BF000000")
	        {
	            ClassMain.g_strExtInfo = "Type=Word2000" ;
	            return("doc,dot") ;
	        }
	        if(ClassMain.pMid(strBuff,1024,32) == "ECA5C100354009040000F052BF000000")
	        {
	            ClassMain.g_strExtInfo = "Type=Word 2002" ;
	            return("doc,dot") ;
	        }
	        if(ClassMain.pMid(strBuff,1024,32) == "ECA5C100036009040000F052BF000000" ||
	           ClassMain.pMid(strBuff,1024,32) == "ECA5C1007F6009040000F052BF000000")
	        {
	            ClassMain.g_strExtInfo = "Type=Word 2003" ;
	            return("doc,dot") ;
	        }
	        //--------------------
	        //  shs
	        //--------------------
	        if(strBuff.IndexOf("",9000) > -1)
	        {
	            ClassMain.g_strExtInfo = "Type=Word 2000/2002" ;
	            return("doc,dot,shs");
	        }
	        if(strBuff.IndexOf("",9000) > -1)
	        {
	            return("doc,shs") ;
	        }
	        // A match on the slice at offset 2304 alone returns shs without setting g_strExtInfo.
	        if(ClassMain.pMid(strBuff,2304,32) == "03004900540045004D00300030003000")
	        {
	            return("shs") ;
	        }

	        //--------------------
	        //  xls
	        //--------------------
	        if(ClassMain.pMid(strBuff,1024,32) == "FDFFFFFFFEFFFFFFFEFFFFFF04000000" && ClassMain.pMid(strBuff,2304,32) == "57006F0072006B0062006F006F006B00")
	        {
	            ClassMain.g_strExtInfo = "Type=Excel Mobile" ;
	            return("xls") ;
	        }
	        // The generic xls test needs both slices to match. If nothing in this branch matches,
	        // control leaves it and the older prefixes below are still tried, though none of them
	        // can match a buffer with this header, so the method returns empty.
	        if(ClassMain.pMid(strBuff,2048,16) == "52006F006F007400" && ClassMain.pMid(strBuff,2304,32) == "57006F0072006B0062006F006F006B00")
	        {
	            return("xls,xlt,xla,shs");
	        }
	        if(strBuff.IndexOf("",2100) > -1 && strBuff.IndexOf("",2100) > 600)
	        {
	            return("xls,xlt,xla,gra,shs") ;
	        }
	    }

	    //--------------------
	    //  xjs
	    //--------------------
	    if(ClassMain.pLeft(strBuff,16) == "0900040004001000")
	    {
	        // The older formats are identified by full 16-character prefixes, and each records a
	        // format label.
	        ClassMain.g_strExtInfo = "2.1形式" ;
	        return("xjs") ;
	    }
	    if(ClassMain.pLeft(strBuff,16) == "0902060001001000")
	    {
	        ClassMain.g_strExtInfo = "3.1形式" ;
	        return("xjs") ;
	    }

	    //--------------------
	    //  xls
	    //--------------------
	    if(ClassMain.pLeft(strBuff,16) == "0904060000001000")
	    {
	        ClassMain.g_strExtInfo = "4.0形式" ;
	        return("xls") ;
	    }

	    return("") ;
	  }

	  //==========================================================================================
	  //   ■データベース関連■
	  //==========================================================================================
	  public static string  pCheckExt_Database(string strBuff)
	  {
	    if(ClassMain.pLeft(strBuff,36) == "000100005374616E64617264204A65742044" || 
	       ClassMain.pLeft(strBuff,36) == "000100005374616E64617264204A65742044")
	    {
	        // This single signature maps to thirteen candidate extensions.
	        return("mdb,mde,mdt,mld,mpj,mdw,hsa,m3d,abc,kdt,aal,ec7,mpd") ;
	    }
	    return("") ;
	  }
	  //==========================================================================================
	  //   ■データ関連■
	  //==========================================================================================
	  public static string  pCheckExt_Data(string strBuff)
	  {
	    // Only this 26-character prefix is recognised; every other buffer returns empty.
	    if(ClassMain.pLeft(strBuff,26) == "504F434B45545043494D414745")
	    {
	        return("pbf") ;
	    }
	    return("") ;
	  }

	  //==========================================================================================
	  //   ■ゲーム機エミュレータ関連■
	  //==========================================================================================
	  public static string  pCheckExt_Emulator(string strBuff)
	  {
	    //--------------------
	    //   nes
	    //--------------------
	    if(ClassMain.pLeft(strBuff,8) == "4E45531A")
	    {
	        // Each emulator format is matched by a fixed prefix alone and returns one extension
	        // without details.
	        return("nes") ;
	    }
	    //--------------------
	    //   fam
	    //--------------------
	    if(ClassMain.pLeft(strBuff,16) == "02000D8100000100")
	    {
	        return("fam") ;
	    }
	    return("") ;
	  }

	}
}
