using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening;
using Spine.Unity;

/// <summary>
/// Closes TrdPage when this button is clicked. Particle systems are removed at once, while images,
/// texts and Spine skeletons fade out over 0.17 s and the page shrinks to half size. Then the
/// parent's Image fades over 0.23 s before the parent is destroyed.
/// </summary>
public class TrdPageClose : MonoBehaviour
{
    public GameObject TrdPage;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(onClick);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void onClick()
    {
        if(TrdPage == null)
        {
            return;
        }

        ParticleSystem[] ps = TrdPage.GetComponentsInChildren<ParticleSystem>();
        Image[] img = TrdPage.GetComponentsInChildren<Image>();
        Text[] tst = TrdPage.GetComponentsInChildren<Text>();
        SkeletonAnimation[] spt = TrdPage.GetComponentsInChildren<SkeletonAnimation>();
        
        for (int i = 0; i < ps.Length; i++)
        {
            Object.Destroy(ps[i]);
        }

        for (int i = 0; i < img.Length; i++)
        {
            img[i].DOFade(0,0.17f);
        }

        for (int i = 0; i < tst.Length; i++)
        {
            tst[i].DOFade(0,0.17f);
        }

        foreach (var item in spt)
        {
            DOTween.To(() => item.skeleton.A, x => item.skeleton.A = x, 0f, 0.17f);
        }

        // The separate 0.4 s timer below matches the 0.17 + 0.23 s of this chain, so the parent
        // and everything under it are destroyed once the fade ends. The parent must have an Image
        // component.
        DOTween.Sequence().Append(TrdPage.transform.DOScale(new Vector3(0.5f, 0.5f, 0f), 0.17f)).Append(TrdPage.transform.parent.GetComponent<Image>().DOFade(0, 0.23f));
        DOTween.Sequence().AppendInterval(0.4f).AppendCallback(delegate { Destroy(TrdPage.transform.parent.gameObject); });

    }
}
