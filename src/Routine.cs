/*
 * Runs an IEnumerator as a Unity coroutine hosted by RoutinesManager, stepping it by hand so it
 * can be paused on its own, paused together with every other Routine, or killed. Build one with
 * make, then call Start or yield StartAsCoroutine; RoutineComplete reports whether the run ended
 * through Kill.
 */
using System.Collections;
using System;

public class Routine
{
    private bool mRotPaused = false;
    private bool mRotRunning = false;
    private bool mRotKilled = false;
    private IEnumerator mCoroutine;
    /// <summary>
    /// Static, so PauseAllRoutiens holds every Routine at once.
    /// </summary>
    private static bool allRotPaused = false;
         
    public Routine(IEnumerator coroutine, bool shouldStart) 
    {
        mCoroutine = coroutine;
        if(shouldStart)
        {
            
        }
    }
 
    public Routine(IEnumerator coroutine) : this(coroutine, true) 
    {
        
    }

    public event Action<bool> RoutineComplete;
 
    public bool rotPaused 
    {
        get { return mRotPaused; }
    }
 
    public bool rotRunning 
    {
        get { return mRotRunning; }
    }

    public static Routine make(IEnumerator coroutine)
    {
        return new Routine(coroutine);
    }
    
    public static Routine make(IEnumerator coroutine, bool shouldStart)
    {
        return new Routine(coroutine, shouldStart);
    }

    public static void PauseAllRoutiens()
    {
        allRotPaused = true;
    }
    
    public static void UnPauseAllRoutiens()
    {
        allRotPaused = false;
    }
 
    public void Start() 
    {
        mRotRunning = true;
        RoutinesManager.instance.StartCoroutine(DoWork());
    }
    
    public IEnumerator StartAsCoroutine()
    {
        mRotRunning = true;
        yield return RoutinesManager.instance.StartCoroutine(DoWork());
    }
    
    public void Pause() 
    {
        mRotPaused = true;
    }
    
    public void Unpause() 
    {
        mRotPaused = false;
    }
 
    public void Kill() 
    {
        mRotKilled = true;
        mRotRunning = false;
        mRotPaused = false;
    }
 
    /// <summary>
    /// Skips one frame before the first step, then forwards each value the wrapped enumerator
    /// yields, so a WaitForSeconds inside it still waits. While paused it yields null without
    /// advancing the inner enumerator. The loop ends when the inner enumerator finishes or Kill
    /// clears mRotRunning, and Kill takes effect only at the next loop check.
    /// </summary>
    private IEnumerator DoWork() 
    {
        yield return null;

        while( mRotRunning ) 
        {
            if (mRotPaused || allRotPaused) 
            {
                yield return null;
            }
            else 
            {
                if (mCoroutine.MoveNext()) 
                {
                    yield return mCoroutine.Current;
                } 
                else 
                {
                    mRotRunning = false;
                }
            }
        }
        if(RoutineComplete != null)
            RoutineComplete(mRotKilled);
    }
}
