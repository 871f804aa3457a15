// Stand-in for the Facebook SDK's callback delegates (InitDelegate, HideUnityDelegate, FacebookDelegate).
public delegate void InitDelegate();

public delegate void HideUnityDelegate(bool isGameShown);

public delegate void FacebookDelegate(FBResult result);
