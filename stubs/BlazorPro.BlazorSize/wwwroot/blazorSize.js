// Part of the BlazorPro.BlazorSize stand-in: reports window resizes to .NET and answers media queries.
let handler = null;
let timer = null;

export function listen(dotnetRef) {
    cancel();
    handler = () => {
        clearTimeout(timer);
        timer = setTimeout(() => dotnetRef.invokeMethodAsync('RaiseOnResized',
            { width: window.innerWidth, height: window.innerHeight }), 100);
    };
    window.addEventListener('resize', handler);
}

export function cancel() {
    if (handler) {
        window.removeEventListener('resize', handler);
        handler = null;
    }
}

export function matchMedia(query) {
    return window.matchMedia(query).matches;
}
